using System;
using TA.Core.CommonFiles.TestLog;

namespace Example
{
    /// <summary>
    /// Prints the meta info and the entries of the test log file named on the command line.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            TestLogFile file = new TestLogFile(args[0]);
            Console.WriteLine("File version: " + file.MetaInfo.FileVersion);
            Console.WriteLine("Product: " + file.MetaInfo.ProductName + " " + file.MetaInfo.ProductType
                + " " + file.MetaInfo.ProductVersion + " build " + file.MetaInfo.ProductBuild);

            foreach (TestLog log in file.Logs)
            {
                Console.WriteLine("Line " + log.Line + ": " + log.GroupName + "." + log.CommandName + " " + log.Status + " " + log.Error);
                foreach (ObjectProperty property in log.ObjectProperty)
                {
                    // The list holds every child element of the entry; the properties are those with a name.
                    if (property.Name != "")
                    {
                        Console.WriteLine("  " + property.Name + " = " + property.Value + " (expected " + property.ExpectedValue + ")");
                    }
                }
            }
        }
    }
}
