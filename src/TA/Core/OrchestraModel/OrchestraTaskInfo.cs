/*
 * Holds a task file path and an enabled flag as public fields, which the constructor sets as
 * given.
 */
namespace TA.Core.OrchestraModel
{
    public class OrchestraTaskInfo
    {
        public string TaskFilePath;
        public bool Enabled;

        public OrchestraTaskInfo(string TaskFilePath, bool Enabled)
        {
            this.TaskFilePath = TaskFilePath;
            this.Enabled = Enabled;
        }
    }
}
