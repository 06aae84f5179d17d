/*
 * Checks the XML-backed log, report, visual-log and avatar file classes against small documents
 * written to temp files. Each test reads a file and compares the wrapper objects' fields with the
 * XML text. Several then write through a setter and read the loaded document back, showing that
 * the wrappers edit that XmlDocument itself. The entry list test adds, removes, copies and clears
 * entries and checks that the Reports element's children follow each change. The image and
 * object-tree tests store data inside the file under a returned id, read it back intact, then
 * delete it so the id yields null.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using TA.Core.CommonFiles;
using TA.Core.CommonFiles.Avatar;
using TA.Core.CommonFiles.Report;
using TA.Core.CommonFiles.RunSuiteLog;
using TA.Core.CommonFiles.TestLog;
using TA.Core.CommonFiles.VisualLog;
using TA.Core.Shared;
using Xunit;

namespace TA.Core.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Every file type here embeds this block, so each test can check one of its fields.
        /// </summary>
        const string MetaInfo = "<MetaInfo><FVER>2.1</FVER><PNAM>Tool</PNAM><PTYP>TAS</PTYP><PVER>5.0</PVER><PBLD>77</PBLD></MetaInfo>";

        /// <summary>
        /// The second entry has a Property child whose PNM, VAL and EXP give the property's name,
        /// value and expected value.
        /// </summary>
        const string TestLogXml = "<TestLog>" + MetaInfo + "<Properties><Title>Run</Title></Properties><Reports>"
            + "<Log><LIN>1</LIN><GRP>Window</GRP><CMD>Open</CMD><STS>OK</STS><ERT /></Log>"
            + "<Log><LIN>2</LIN><GRP>Check</GRP><CMD>Text</CMD><STS>FAIL</STS><ERT>Differs</ERT>"
            + "<Property><PNM>Caption</PNM><VAL>Cancel</VAL><EXP>OK</EXP></Property></Log>"
            + "</Reports></TestLog>";

        /// <summary>
        /// Returns the path of a new temp file holding the XML.
        /// </summary>
        static string Write(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void TestLogFileReadsMetaInfoEntriesAndObjectProperties()
        {
            TestLogFile file = new TestLogFile(Write(TestLogXml));

            Assert.Equal("2.1", file.MetaInfo.FileVersion);
            Assert.Equal("Tool", file.MetaInfo.ProductName);
            // PTYP TAS maps to the matching enum member. Other text falls back to TA, as the next
            // test shows.
            Assert.Equal(Enums.ProductTypes.TAS, file.MetaInfo.ProductType);
            Assert.Equal("5.0", file.MetaInfo.ProductVersion);
            Assert.Equal("77", file.MetaInfo.ProductBuild);

            Assert.Equal(2, file.Logs.Count);
            TestLog log = (TestLog)file.Logs[1];
            Assert.Equal(new[] { "2", "Check", "Text", "FAIL", "Differs" },
                new[] { log.Line, log.GroupName, log.CommandName, log.Status, log.Error });
            // Every child element of the entry is in its list; the last one is the property.
            ObjectProperty property = (ObjectProperty)log.ObjectProperty[log.ObjectProperty.Count - 1];
            Assert.Equal(new[] { "Caption", "Cancel", "OK" }, new[] { property.Name, property.Value, property.ExpectedValue });

            // Setting Status rewrites STS in the second Log element of the loaded document.
            // Setting FileVersion rewrites FVER.
            log.Status = "OK";
            Assert.Equal("OK", file.Document.DocumentElement["Reports"].ChildNodes[1]["STS"].InnerText);
            file.MetaInfo.FileVersion = "3.0";
            Assert.Equal("3.0", file.Document.DocumentElement["MetaInfo"]["FVER"].InnerText);
        }

        [Fact]
        public void ProductTypeFallsBackToTA()
        {
            TestLogFile file = new TestLogFile(Write(TestLogXml.Replace("<PTYP>TAS</PTYP>", "<PTYP>Other</PTYP>")));

            Assert.Equal(Enums.ProductTypes.TA, file.MetaInfo.ProductType);
        }

        [Fact]
        public void FlagConstructorKeepsOnlyTheProperties()
        {
            // With the extra argument 1, Logs and MetaInfo are left null.
            TestLogFile file = new TestLogFile(Write(TestLogXml), 1);

            Assert.Null(file.Logs);
            Assert.Null(file.MetaInfo);
            // The Properties element is bound as it is, so no new properties element is made.
            Assert.Equal(new[] { "Properties" },
                file.Document.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
        }

        [Fact]
        public void EntryListKeepsTheXmlInStep()
        {
            TestLogFile file = new TestLogFile(Write(TestLogXml));
            XmlNode reports = file.Document.DocumentElement["Reports"];
            AbstractEntry first = file.Logs[0];
            // The new entry wraps a fresh Log element. Adding it to the list appends that element
            // under Reports.
            TestLog added = new TestLog(file, file.Document.CreateElement("Log"));

            file.Logs.Add(added);
            Assert.Same(added.Node, reports.LastChild);

            // Removing the first entry removes its element too, which leaves two children and
            // moves the added entry to index 1.
            Assert.True(file.Logs.Remove(first));
            Assert.Equal(new[] { true, false }, new[] { file.Logs.Contains(added), file.Logs.Contains(first) });
            Assert.Equal(2, reports.ChildNodes.Count);
            Assert.Same(added, file.Logs[1]);

            AbstractEntry[] copy = new AbstractEntry[3];
            // CopyTo fills from index 1, leaving slot 0 null.
            file.Logs.CopyTo(copy, 1);
            Assert.Equal(file.Logs.ToArray(), copy.Skip(1));

            // Clear empties both the list and the Reports element.
            file.Logs.Clear();
            Assert.Empty(file.Logs);
            Assert.False(reports.HasChildNodes);
        }

        [Fact]
        public void RunSuiteLogPropertiesReadAndWrite()
        {
            RunSuiteLogFile file = new RunSuiteLogFile(Write(
                "<RunSuiteLog><Properties><title>Nightly</title><start>08:00</start><stop>09:00</stop><status>Passed</status><total>4</total><failed>1</failed></Properties></RunSuiteLog>"));
            // The wrapper is built directly on the Properties element, whose children have
            // lowercase names here.
            RunSuiteLogProperties properties = new RunSuiteLogProperties(file, file.Document.DocumentElement["Properties"]);

            Assert.Equal(new[] { "Nightly", "08:00", "09:00", "Passed", "4", "1" },
                new[] { properties.Title, properties.Start, properties.Stop, properties.Status, properties.Total, properties.Failed });
            properties.Total = "5";
            Assert.Equal("5", file.Document.DocumentElement["Properties"]["total"].InnerText);
            // The document has no element for Passed, and its getter returns an empty string.
            Assert.Equal("", properties.Passed);
        }

        [Fact]
        public void ReportFileMakesDefaultPropertiesAndReadsReports()
        {
            // The file has no properties element, yet Description can be written and read back,
            // and defaults such as IsNotifyEmail appear under a lowercase properties element.
            ReportFile file = new ReportFile(Write("<ReportFile>" + MetaInfo + "<Reports><Report /></Reports></ReportFile>"));

            Assert.Equal("Tool", file.MetaInfo.ProductName);
            file.Properties.Description = "Weekly";
            Assert.Equal("Weekly", file.Properties.Description);
            Assert.NotNull(file.Document.DocumentElement["properties"]["IsNotifyEmail"]);

            Report report = (Report)Assert.Single(file.Reports);
            // An empty Report element reads as a Test report with the AllReport option.
            Assert.Equal(Report.ReportTypes.Test, report.ReportType);
            Assert.Equal(Report.OptionTypes.AllReport, report.OptionType);
        }

        [Fact]
        public void VisualLogFileKeepsImagesInsideIt()
        {
            VisualLogFile file = new VisualLogFile(Write("<VisualLog>" + MetaInfo + "<Properties /><Logs><Log /></Logs></VisualLog>"));
            Bitmap image = new Bitmap(4, 3);
            image.SetPixel(1, 2, Color.FromArgb(255, 10, 20, 30));

            Assert.Equal("5.0", file.MetaInfo.ProductVersion);
            // The bitmap is stored in the file and read back by its id. Its size and the one set
            // pixel must match.
            string id = file.SetImageAtContainerFile(image);
            Bitmap back = new Bitmap(file.GetImageFromContainerFile(id));
            Assert.Equal(image.Size, back.Size);
            Assert.Equal(image.GetPixel(1, 2), back.GetPixel(1, 2));

            // After deletion the id gives null, and a Log element with no image gives a null
            // VisualImage.
            file.DeleteImageFromContainerFile(id);
            Assert.Null(file.GetImageFromContainerFile(id));
            Assert.Null(new VisualLog(file, file.Document.DocumentElement["Logs"].FirstChild).VisualImage);
        }

        [Fact]
        public void AvatarFileKeepsObjectTreesInsideIt()
        {
            AvatarFile file = new AvatarFile(Write("<Avatar>" + MetaInfo + "<Avatars><Avatar /></Avatars></Avatar>"));
            ObjectNode root = new ObjectNode("win", "Main window");
            root.Tag = "w1";
            // AddChildNode returns the new child, so the chained call puts label under ok. The 2
            // becomes ok's ImageIndex.
            root.AddChildNode("ok", "OK", 2).AddChildNode("label", "Label");

            Assert.Equal("77", file.MetaInfo.ProductBuild);
            string id = file.SetObjectNode(root);
            // The whole tree comes back from the id, with names, texts, tag, image index and
            // nested children.
            ObjectNode back = file.GetObjectNode(id);
            Assert.Equal(new[] { "win", "Main window", "w1" }, new[] { back.Name, back.Text, back.Tag });
            MyTreeNode child = Assert.Single(back.Nodes);
            Assert.Equal(new object[] { "ok", "OK", 2, "label" }, new object[] { child.Name, child.Text, child.ImageIndex, child.Nodes[0].Name });
            // The read child's ParentNode is the read root, so parent links are rebuilt when the
            // tree is read.
            Assert.Same(back, child.ParentNode);

            file.RemoveResource(id);
            Assert.Null(file.GetObjectNode(id));
            // An empty Avatar element has no root node and a WindowTop of -1.
            Avatar avatar = new Avatar(file, file.Document.DocumentElement["Avatars"].FirstChild);
            Assert.Null(avatar.RootNode);
            Assert.Equal(-1, avatar.WindowTop);
        }
    }
}
