using TA.Core.TaskModel.CommandModel.ParameterModel;

namespace TA.Core.TaskModel.CommandModel
{
    /// <summary>
    /// A command of a task.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Gets or sets the command's line as the task file shows it.
        /// </summary>
        string FileEventData { get; set; }

        /// <summary>
        /// Gets the command's line built from its name and parameters.
        /// </summary>
        string EventData { get; }

        string API { get; }

        string Group { get; }

        string Name { get; }

        ParameterCollection Parameters { get; }

        /// <summary>
        /// Sets the value of the named parameter.
        /// </summary>
        /// <returns>"" if successful, an error message otherwise</returns>
        string SetParameter(string name, string value);
    }
}
