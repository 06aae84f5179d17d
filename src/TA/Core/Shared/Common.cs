using System.Text.RegularExpressions;
using App.Objects.Arrays;
using App.Objects.Booleans;
using App.Objects.Floats;
using App.Objects.Images;
using App.Objects.Integers;
using App.Objects.Points;
using App.Objects.Text;
using ObjectValues;
using StringListObjects;
using TA.Core.BaseObjects;
using TA.Core.TaskModel.CommandModel.ParameterModel;
using static TA.Core.Shared.Enums;

namespace TA.Core.Shared
{
    /// <summary>
    /// Settings and helpers shared by the whole library.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Gets or sets the certificate type the library works under.
        /// </summary>
        public static CertificateTypes CertificateType { get; set; } = CertificateTypes.Standard;

        /// <summary>
        /// Gets or sets whether custom parameters may be imported into commands.
        /// </summary>
        public static bool IsVR { get; set; }

        /// <summary>
        /// The command map; empty until it is loaded.
        /// </summary>
        internal static XmlMap MyXmlMap = new XmlMap();

        /// <summary>
        /// Replaces each line break with the enter marker of the expert view.
        /// </summary>
        public static string ConvertToExpertCompatibleText(string text)
        {
            return Regex.Replace(text, "\r\n|\r|\n", new Parameter(null).AAEnterCharacter);
        }

        /// <summary>
        /// Creates an empty base object of the type; types without a class of their own get a
        /// StringObject.
        /// </summary>
        public static IBaseObject GetBaseObjectFromType(BaseObjectsTypes type)
        {
            switch (type)
            {
                case BaseObjectsTypes.List:
                    return new StringListObject();
                case BaseObjectsTypes.Array:
                    return new ArrayObject();
                case BaseObjectsTypes.Boolean:
                    return new BooleanObject();
                case BaseObjectsTypes.Double:
                    return new DoubleObject();
                case BaseObjectsTypes.Float:
                    return new FloatObject();
                case BaseObjectsTypes.Image:
                    return new ImageObject();
                case BaseObjectsTypes.Integer:
                    return new IntegerObject();
                case BaseObjectsTypes.Point:
                    return new PointObject();
                case BaseObjectsTypes.Rectangle:
                    return new RectangleObject();
                default:
                    return new StringObject();
            }
        }
    }
}
