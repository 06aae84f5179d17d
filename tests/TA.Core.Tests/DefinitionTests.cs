/*
 * Checks the readers that turn definition XML into objects: parameter definitions, command
 * elements, switch actions, script groups, reference collectors and the shared command map. Each
 * test builds nodes from inline strings through Node and reads them. It then compares the
 * resulting fields, and the error strings returned for null, malformed or unmatched input. In each
 * test that uses BadParameter, its unknown TYPE makes the reader return an error. The map test
 * loads Map into the static Common.MyXmlMap and always restores a fresh map afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using App.Definitions;
using ScriptActions;
using ScriptGroups;
using TA.Core.Properties;
using TA.Core.References;
using TA.Core.Shared;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel.CommandModel.ParameterModel;
using UiDefinitions;
using Xunit;
using static TA.Core.Shared.Enums;

namespace TA.Core.Tests
{
    public class DefinitionTests
    {
        const string BadParameter = "<PAR NAM=\"bad\" TYPE=\"NoSuchType\" />";

        /// <summary>
        /// Click's Button parameter has two VAL options and one SWT switch, and the map test
        /// expects all three among its enum values. Drag's Speed parameter has a single option.
        /// </summary>
        const string Map = "<PRD><CAT NAM=\"Mouse\"><TYP NAM=\"Standard\">"
            + "<CMD NAM=\"Click\" INDX=\"1\"><GRP NAM=\"ClickApi\"><PAR NAM=\"Button\" TYPE=\"String\" DEFVAL=\"l\">"
            + "<VAL VAL=\"l\" TXT=\"Left\" /><VAL VAL=\"r\" TXT=\"Right\" /><SWT VAL=\"m\" TXT=\"Middle\" /></PAR></GRP></CMD>"
            + "<CMD NAM=\"Drag\" INDX=\"2\"><GRP NAM=\"DragApi\"><PAR NAM=\"Speed\" TYPE=\"Integer\"><VAL VAL=\"1\" TXT=\"Slow\" /></PAR></GRP></CMD>"
            + "</TYP></CAT></PRD>";

        /// <summary>
        /// Parses the string into a new document and returns its root element.
        /// </summary>
        static XmlElement Node(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        [Fact]
        public void ParameterDefinitionReadsOptionsAndSwitches()
        {
            ObjectDefinition definition = new ObjectDefinition();

            // The VAL child becomes the one option and the SWT child the one switch. The OTHER
            // child is ignored.
            Assert.Equal("", definition.ReadFromXml(Node(
                "<PAR NAM=\"Button\" TYPE=\"String\" DEFVAL=\"m\" CAP=\"Mouse button\" OPT=\"True\" INDX=\"4\">"
                + "<VAL VAL=\"l\" TXT=\"Left\" /><SWT VAL=\"M\" TXT=\"Middle\" INDX=\"2\" /><OTHER /></PAR>")));

            // GetValue returns Middle, the switch's text, even though DEFVAL is a lowercase m and
            // the switch value is M.
            Assert.Equal(new object[] { "Button", "Mouse button", true, BaseObjectsTypes.String, "Middle" },
                new object[] { definition.GetName(), definition.GetCaption(), definition.GetIsOptional(), definition.GetObjectType(), definition.GetValue() });
            OptionDefinition option = Assert.Single(definition.GetOptions());
            Assert.Equal(new[] { "l", "Left" }, new[] { option.Value, option.Text });
            // A switch's path joins the parameter's INDX 4 and its own INDX 2 with a dot, giving
            // 4.2.
            Assert.Equal("4.2", Assert.Single(definition.GetSwitches()).Path);

            // The copy must be deep: clearing its options and renaming it leaves the original with
            // its single option and the name Button.
            ObjectDefinition copy = definition.DeepCopy();
            Assert.Equal("Middle", Assert.Single(copy.GetSwitches()).Text);
            copy.GetOptions().Clear();
            copy.SetName("Copy");
            Assert.Single(definition.GetOptions());
            Assert.Equal("Button", definition.GetName());
        }

        [Fact]
        public void ParameterDefinitionReturnsItsErrors()
        {
            ObjectDefinition definition = new ObjectDefinition();

            Assert.Equal(CoreErrors.InvalidDataSupplied.ToString(), definition.ReadFromXml(null));
            Assert.Contains("bad", definition.ReadFromXml(Node(BadParameter)));
            // An error inside a switch is wrapped in a message that names the switch's value, x.
            Assert.Contains("Invalid parameter in action (x)",
                definition.ReadFromXml(Node("<PAR NAM=\"p\" TYPE=\"String\"><SWT VAL=\"x\">" + BadParameter + "</SWT></PAR>")));
        }

        [Fact]
        public void UiElementReadsItsGroups()
        {
            UiElement element = new UiElement("Mouse");

            Assert.Equal("", element.LoadFromXml(Node(
                "<CMD NAM=\"Click\" CAP=\"Click\" ENA=\"False\" INDX=\"3\" HINT=\"Clicks\"><GRP NAM=\"ClickApi\"><PAR NAM=\"X\" TYPE=\"Integer\" /></GRP><GRP NAM=\"Other\" /></CMD>"),
                CertificateTypes.Standard));

            // The index joins the entry name Mouse and INDX 3, giving Mouse.3. ENA False makes the
            // element disabled.
            Assert.Equal(new object[] { "Click", false, "Mouse.3", "Clicks" }, new object[] { element.name, element.enabled, element.index, element.toolTip });
            // CLICKAPI finds the group named ClickApi, so this lookup ignores case. An unknown
            // name gives null.
            Assert.Equal("X", Assert.Single(element.GetGroup("CLICKAPI").parameters).GetName());
            Assert.Null(element.GetGroup("None"));
            // A bad parameter inside any group fails the load of the whole element.
            Assert.NotEqual("", new UiElement("Mouse").LoadFromXml(Node("<CMD NAM=\"Click\"><GRP NAM=\"g\">" + BadParameter + "</GRP></CMD>"), CertificateTypes.Standard));
        }

        [Fact]
        public void ActionReadsItsParameters()
        {
            ActionEntry action = new ActionEntry("Mouse.1");

            Assert.Equal("", action.Parse(Node("<SWT VAL=\"v\" TXT=\"t\" INDX=\"5\" EVTDAT=\"e\"><PAR NAM=\"A\" TYPE=\"String\" /><OTHER /></SWT>")));

            // The action's path appends INDX 5 to the parent path Mouse.1.
            Assert.Equal(new[] { "v", "t", "Mouse.1.5", "e" }, new[] { action.Value, action.Text, action.Path, action.EventData });
            Assert.Equal("A", Assert.Single(action.Parameters).GetName());
            // With no INDX the suffix is 0, giving Mouse.1.0.
            Assert.Equal("Mouse.1.0", Parse(new ActionEntry("Mouse.1"), "<SWT />").Path);
            Assert.Equal(CoreErrors.InvalidDataSupplied.ToString(), action.Parse(null));
        }

        /// <summary>
        /// Asserts that parsing succeeded, then returns the action so its fields can be checked
        /// inline.
        /// </summary>
        static ActionEntry Parse(ActionEntry action, string xml)
        {
            Assert.Equal("", action.Parse(Node(xml)));
            return action;
        }

        [Fact]
        public void ScriptGroupFindsAnApiAcrossItsTypes()
        {
            ScriptGroup group = new ScriptGroup();

            // FirstChild of PRD is the CAT element that a group reads.
            Assert.Equal("", group.Parse(Node(Map).FirstChild));

            Assert.Equal("Mouse", group.EntryName);
            // The two commands under the single TYP come back in document order. Drag's index
            // Mouse.2 joins the category name with its INDX 2.
            Assert.Equal(new[] { "Click", "Drag" }, Assert.Single(group.Types).GetItems().Select(item => item.name));
            Assert.Equal("Mouse.2", group.Types[0].GetItems()[1].index);
            // FindApi matches dragapi to DragApi across the group's types, ignoring case.
            Assert.Equal("DragApi", group.FindApi("dragapi").name);
            Assert.Null(group.FindApi("None"));
            // A category with no types parses cleanly but finds nothing. A CAT with no NAM fails,
            // and the message shows the empty name.
            ScriptGroup keys = new ScriptGroup();
            Assert.Equal("", keys.Parse(Node("<CAT NAM=\"Keys\" />")));
            Assert.Null(keys.FindApi("DragApi"));
            Assert.StartsWith("Error reading group ()", new ScriptGroup().Parse(Node("<CAT />")));
        }

        [Fact]
        public void ReferencesCollectParametersForTheirTask()
        {
            // REFS holds task names separated by |. Parameters are collected only for a listed
            // task, matched here without regard to case (setup against Setup).
            ReferenceCollector collector = new ReferenceCollector();
            List<ObjectDefinition> parameters = null;
            XmlElement node = Node("<CMD REFS=\"Login|Setup\"><PAR NAM=\"A\" TYPE=\"String\" /></CMD>");

            Assert.Equal("", collector.CollectParameters(node, ref parameters, "Other"));
            // For an unlisted task the list stays null rather than being made empty.
            Assert.Null(parameters);
            Assert.Equal("", collector.CollectParameters(node, ref parameters, "setup"));
            Assert.Equal("A", Assert.Single(parameters).GetName());

            Assert.EndsWith(" - Error found in CMD", collector.CollectParameters(Node("<CMD REFS=\"T\">" + BadParameter + "</CMD>"), ref parameters, "T"));
            // A task name made of a single space is rejected with its own message.
            Assert.Equal("Invalid Parent Task name", collector.CollectParameters(node, ref parameters, " "));
            Assert.Equal(CoreErrors.InvalidDataSupplied.ToString(), collector.CollectParameters(null, ref parameters, "T"));
        }

        [Fact]
        public void ReferencesCollectCommandsForTheirTask()
        {
            ReferenceCollector collector = new ReferenceCollector();
            List<CommandNode> commands = null;
            XmlElement node = Node("<TSK REFS=\"Main|Login\"><CMD><PAR NAM=\"A\" TYPE=\"String\" /></CMD><CMD /></TSK>");

            // login gives no commands although Login is listed, while Main.Sub collects both CMD
            // children. This differs from how CollectParameters matched setup.
            Assert.Equal("", collector.CollectCommands(node, ref commands, "login", "Click", "p", 1, CertificateTypes.Standard));
            Assert.Null(commands);
            Assert.Equal("", collector.CollectCommands(node, ref commands, "Main.Sub", "Click", "p", 1, CertificateTypes.Standard));
            Assert.Equal(2, commands.Count);
            // Each CMD child becomes a CommandNode. The first carries its one PAR as a definition.
            Assert.Equal("A", Assert.Single(commands[0].Parameters).GetName());

            Assert.StartsWith("Load Failed - ", collector.CollectCommands(Node("<TSK REFS=\"T\"><CMD>" + BadParameter + "</CMD></TSK>"), ref commands, "T", "n", "p", 0, CertificateTypes.Standard));
            // A TSK with no REFS still returns success. A null node gives Nothing to load rather
            // than InvalidDataSupplied.
            Assert.Equal("", collector.CollectCommands(Node("<TSK><CMD /></TSK>"), ref commands, "T", "n", "p", 0, CertificateTypes.Standard));
            Assert.Equal("Nothing to load", collector.CollectCommands(null, ref commands, "T", "n", "p", 0, CertificateTypes.Standard));
        }

        [Fact]
        public void CommandMapGivesTheTextsOfAParameter()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Map);
            try
            {
                // The map is read from a file path, so it is written to a temp file first.
                Assert.Equal("", Common.MyXmlMap.Load(path));
                Command command = new Command("Mouse", "Click", "");
                Parameter button = new Parameter("Button", "Button", Common.GetBaseObjectFromType(BaseObjectsTypes.String), true, command);
                button.Value = "R";

                // GetAPI returns the name of Click's first group, ClickApi.
                Assert.Equal("ClickApi", command.GetAPI());
                // The value is uppercase R, yet InputText shows Right for option r, so the text
                // lookup ignores case.
                Assert.Equal("Button" + Resources.WaitText + "Right" + Resources.CloseBracket, button.InputText);
                // GetEnumValues merges VAL options and SWT switches into one dictionary from value
                // to text.
                Assert.Equal(new Dictionary<string, string> { { "l", "Left" }, { "r", "Right" }, { "m", "Middle" } }, button.GetEnumValues());

                // Speed belongs to Drag, not Click. With the final argument true the lookup gives
                // null, and with false it finds Speed's Slow option.
                Assert.Null(Common.MyXmlMap.GetParameterEnums("Mouse", "Click", "Speed", "DragApi", true));
                Assert.Equal("Slow", Common.MyXmlMap.GetParameterEnums("Mouse", "Click", "Speed", "DragApi", false)["1"]);
                // An unknown category, command or parameter each gives null.
                Assert.Null(Common.MyXmlMap.GetParameterEnums("Keyboard", "Click", "Button", "ClickApi", true));
                Assert.Null(Common.MyXmlMap.GetParameterEnums("Mouse", "Press", "Button", "ClickApi", true));
                Assert.Null(Common.MyXmlMap.GetParameterEnums("Mouse", "Click", "Wheel", "ClickApi", true));
                Assert.Equal("", new Command("Mouse", "Press", "").GetAPI());
                // Loading a missing file returns an error.
                Assert.NotEqual("", Common.MyXmlMap.Load(path + ".missing"));
            }
            finally
            {
                // Common.MyXmlMap is static and shared by all tests, so it is reset even when an
                // assertion fails.
                Common.MyXmlMap = new XmlMap();
            }
        }
    }
}
