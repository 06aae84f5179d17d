/*
 * Declares what a command parameter exposes: its name, expert word, typed base value and
 * visibility, and a copy typed as the concrete Parameter.
 */
using TA.Core.BaseObjects;
using TA.Core.TaskModel.CommandModel.ParameterModel;

namespace TA.Core.TaskModel.CommandModel
{
    /// <summary>
    /// A parameter of a command.
    /// </summary>
    public interface IParameter
    {
        string Name { get; set; }

        string ExpertWord { get; set; }

        IBaseObject BaseValue { get; set; }

        bool Visible { get; set; }

        Parameter Clone();
    }
}
