using static TA.Core.Shared.Enums;

namespace TA.Core.BaseObjects
{
    /// <summary>
    /// A typed value of a parameter.
    /// </summary>
    public interface IBaseObject
    {
        BaseObjectsTypes Type { get; }

        object Value { get; set; }
    }
}
