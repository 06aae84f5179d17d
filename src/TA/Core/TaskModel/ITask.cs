namespace TA.Core.TaskModel
{
    /// <summary>
    /// A task, the owner of a command list.
    /// </summary>
    public interface ITask
    {
    }
}
