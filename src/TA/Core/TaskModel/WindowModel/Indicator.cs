/*
 * Holds five integer ids for a window (category, location, size, state and resolution) and
 * converts between them and a string. ToString fills a format string from PayloadLoader with the
 * five ids in that order. Parse reads a dot-separated string back, falling back to an all-zero
 * indicator on any failure.
 */
using System;
using TA.Core.Shared;
using Loader;

namespace TA.Core.TaskModel.WindowModel
{
    public class Indicator
    {
        public const string NoIndicator = "0, 0, 0, 0, 0";

        int id;
        int locationId;
        int sizeId;
        int stateId;
        int resolutionId;

        public bool IsNew { get { return isNew; } set { isNew = value; } }

        /// <summary>
        /// Set to true by both constructors, so every indicator, including those from Parse, starts
        /// as new until a caller clears it.
        /// </summary>
        bool isNew;

        public Indicator()
        {
            isNew = true;
            id = 0;
            locationId = 0;
            sizeId = 0;
            stateId = 0;
            resolutionId = 0;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">窗体类别ID</param>
        /// <param name="locationId">窗体位置ID</param>
        /// <param name="sizeId">窗体大小ID</param>
        /// <param name="stateId">窗体状态ID</param>
        /// <param name="resolutionId">分辨率ID</param>
        public Indicator(int id, int locationId, int sizeId, int stateId, int resolutionId)
        {
            isNew = true;
            this.id = id;
            this.locationId = locationId;
            this.sizeId = sizeId;
            this.stateId = stateId;
            this.resolutionId = resolutionId;
        }

        /// <summary>
        /// 窗体类别ID
        /// </summary>
        public int Id { get { return id; } set { id = value; } }

        /// <summary>
        /// 位置ID
        /// </summary>
        public int LocationId { get { return locationId; } set { locationId = value; } }

        /// <summary>
        /// 大小ID
        /// </summary>
        public int SizeId { get { return sizeId; } set { sizeId = value; } }

        /// <summary>
        /// 状态ID
        /// </summary>
        public int StateId { get { return stateId; } set { stateId = value; } }

        /// <summary>
        /// 分辨率ID
        /// </summary>
        public int ResolutionId { get { return resolutionId; } set { resolutionId = value; } }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return (string.Format(PayloadLoader.DecryptString(44692), Id, LocationId, SizeId, StateId, ResolutionId));
        }

        /// <summary>
        /// 解析字符串
        /// </summary>
        /// <param name="strIndicator">字符串</param>
        /// <returns>Indicator</returns>
        public static Indicator Parse(string strIndicator)
        {
            try
            {
                Indicator indicator = new Indicator();

                // Parts are taken in the order id, location, size, state, resolution; for example
                // "3.1.2.0.5" gives Id 3, LocationId 1, SizeId 2, StateId 0, ResolutionId 5, and
                // parts after the fifth are ignored.
                string[] strVals = strIndicator.Split(new char[] { '.' });
                if (strVals != null && strVals.Length > 0)
                {
                    indicator.id = Convert.ToInt32(strVals[0]);
                    indicator.locationId = Convert.ToInt32(strVals[1]);
                    indicator.sizeId = Convert.ToInt32(strVals[2]);
                    indicator.stateId = Convert.ToInt32(strVals[3]);
                    indicator.resolutionId = Convert.ToInt32(strVals[4]);
                }

                return indicator;
            }
            catch (Exception ex)
            {
                // A null input, a non-numeric or out-of-range part, or fewer than five parts all
                // throw inside the try; the message goes to the console and the caller gets zero
                // ids rather than an exception.
                System.Console.WriteLine(ex.Message);
                return new Indicator(0, 0, 0, 0, 0);
            }

        }
    }
}
