/*
 * Drives the command and parameter model: CommandCollection events, saving commands to XML with
 * one PAR element per parameter, loading that XML into predeclared parameters, input text and
 * validation, certificate-dependent system variables, cloning, definition import and base object
 * value rules. Commands are built with the Add and NewCommand helpers. Tests that change static
 * settings on Common restore them in finally blocks so later tests see the defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using App.Definitions;
using App.Objects.Booleans;
using App.Objects.Images;
using App.Objects.Text;
using ObjectValues;
using StringListObjects;
using TA.Core.Properties;
using TA.Core.Scripting;
using TA.Core.Shared;
using TA.Core.SystemVariables;
using TA.Core.TaskModel;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel.CommandModel.ParameterModel;
using Xunit;
using static TA.Core.Shared.Enums;

namespace TA.Core.Tests
{
    public class TaskModelTests
    {
        /// <summary>
        /// Creates a Parameter whose base object matches the type, sets Type and Caption to match,
        /// and appends it to the command; a null value skips assigning Value, so a slot can be
        /// declared empty for Load to fill.
        /// </summary>
        static Parameter Add(Command command, string name, BaseObjectsTypes type, object value = null)
        {
            Parameter parameter = new Parameter(name, name, Common.GetBaseObjectFromType(type), true, command);
            parameter.Type = type;
            parameter.Caption = name;
            if (value != null)
            {
                parameter.Value = value;
            }
            command.Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Builds a Keyboard command with one String parameter named Text, whose value appears in
        /// the command's event data between the wait text and the close bracket.
        /// </summary>
        static Command NewCommand(string name, string text)
        {
            Command command = new Command("Keyboard", name, "Api");
            Add(command, "Text", BaseObjectsTypes.String, text);
            return command;
        }

        [Fact]
        public void CommandListRaisesItsEvents()
        {
            CommandCollection list = new CommandCollection(null);
            List<string> events = new List<string>();
            list.OnCommandAdded += (index, data) => events.Add("add " + index + " " + string.Join("|", data));
            list.OnCommandRemove += (index, commands) => events.Add("remove " + index + " " + (commands == null ? "null" : commands[0].Name));
            list.OnClearAll += () => events.Add("clear");
            Command a = NewCommand("A", "1"), b = NewCommand("B", "2"), c = NewCommand("C", "3");

            // Adding at the end reports index -1; adding several commands at once raises one event
            // whose data holds each command's name and input text.
            list.Add(a);
            list.Add(new ICommand[] { b, c });
            // With AddCommandSilently set the next Add raises no event, but Insert still reports
            // its real index 0.
            list.AddCommandSilently = true;
            list.Add(NewCommand("D", "4"));
            list.Insert(0, NewCommand("E", "5"));
            // Removing by object reports -1 with the removed command, while RemoveAt reports the
            // index and passes null for the commands.
            list.Remove(a);
            list.RemoveAt(0);
            // The list is now B, C, D (E, A, B, C, D minus A and then index 0); the clone copies
            // these as new objects before Clear empties the original.
            CommandCollection clone = list.Clone();
            list.Clear();

            string wait = Resources.WaitText, close = Resources.CloseBracket;
            Assert.Equal(new[]
            {
                "add -1 A Text" + wait + "1" + close,
                "add -1 B Text" + wait + "2" + close + "|C Text" + wait + "3" + close,
                "add 0 E Text" + wait + "5" + close,
                "remove -1 A",
                "remove 0 null",
                "clear",
            }, events);
            Assert.Equal(a.EventData, a.FileEventData);
            Assert.Equal(new[] { "B", "C", "D" }, clone.Select(command => command.Name));
            Assert.NotSame(b, clone[0]);
            Assert.Empty(list);
            // Errors surface as plain Exceptions whose message is the CoreExceptions name, both
            // for an index past the end and for a null command.
            Assert.Equal(CoreExceptions.CommandNotFound.ToString(), Assert.Throws<Exception>(() => clone[3]).Message);
            Assert.Equal(CoreExceptions.NullObject.ToString(), Assert.Throws<Exception>(() => list.Add((ICommand)null)).Message);
        }

        [Fact]
        public void SaveWritesEachParameterThroughItsType()
        {
            Command command = new Command("Mouse", "Click", "Api");
            Add(command, "S", BaseObjectsTypes.String, "text");
            Add(command, "B", BaseObjectsTypes.Boolean, "true");
            Add(command, "I", BaseObjectsTypes.Integer, 7);
            Add(command, "F", BaseObjectsTypes.Float, 1.5f);
            Add(command, "D", BaseObjectsTypes.Double, 2.5);
            Add(command, "Img", BaseObjectsTypes.Image, "image data");
            Add(command, "P", BaseObjectsTypes.Point, new Point(3, 4));
            Add(command, "R", BaseObjectsTypes.Rectangle, new Rectangle(1, 2, 3, 4));
            Add(command, "L", BaseObjectsTypes.List, new List<string> { "a", "b" });
            Add(command, "A", BaseObjectsTypes.Array, new object[] { 1, "x" });
            CommandCollection list = new CommandCollection(null) { command, new Command("Mouse", "Move", "Api") };
            ScriptManager manager = new ScriptManager();
            XmlNode root = manager.CreateNode("TSK");

            // SaveCommands returns an empty string on success and writes a CMDS element with one
            // CMD per command, carrying group, name and API attributes.
            Assert.Equal("", list.SaveCommands(manager, root));

            XmlElement cmd = (XmlElement)root["CMDS"]["CMD"];
            // The empty PARS of the command without parameters is cleaned up.
            Assert.Null(root["CMDS"].ChildNodes[1]["PARS"]);
            Assert.Equal(new[] { "Mouse", "Click", "Api" }, new[] { cmd.GetAttribute("GRP"), cmd.GetAttribute("NAM"), cmd.GetAttribute("API") });
            XmlElement[] pars = cmd["PARS"].ChildNodes.Cast<XmlElement>().ToArray();
            // Each PAR's TYP attribute is the enum name of the parameter type, in the order the
            // parameters were added.
            Assert.Equal(new[] { "String", "Boolean", "Integer", "Float", "Double", "Image", "Point", "Rectangle", "List", "Array" },
                pars.Select(par => par.GetAttribute("TYP")));
            // Scalar types save their text, with Boolean capitalised and Point and Rectangle in
            // ToString form; the image data is also recorded once in the manager's Images.
            Assert.Equal(new[] { "text", "True", "7", "1.5", "2.5", "image data", "{X=3,Y=4}", "{X=1,Y=2,Width=3,Height=4}" },
                pars.Take(8).Select(par => par.InnerText));
            Assert.Single(manager.Images);
            // List and Array are saved as custom parameters marked CUST 1 with child elements, the
            // list nesting its items one level deeper than the array.
            Assert.Equal(new[] { "1", "1" }, pars.Skip(8).Select(par => par.GetAttribute("CUST")));
            Assert.Equal(new[] { "a", "b" }, pars[8].FirstChild.ChildNodes.Cast<XmlNode>().Select(item => item.InnerText));
            Assert.Equal(new[] { "1", "x" }, pars[9].ChildNodes.Cast<XmlNode>().Select(item => item.InnerText));
        }

        [Fact]
        public void LoadSetsWhatSaveWroteAndKeepsUnknownParametersHidden()
        {
            Command saved = new Command("Mouse", "Click", "Api");
            Add(saved, "S", BaseObjectsTypes.String, "text");
            Add(saved, "B", BaseObjectsTypes.Boolean, "true");
            Add(saved, "I", BaseObjectsTypes.Integer, 7);
            Add(saved, "R", BaseObjectsTypes.Rectangle, new Rectangle(1, 2, 3, 4));
            Add(saved, "P", BaseObjectsTypes.Point, new Point(8, 9));
            Add(saved, "A", BaseObjectsTypes.Array, new[] { "x", "y" });
            // Extra is saved but not declared on the loaded command, so Load has to create it
            // itself.
            Add(saved, "Extra", BaseObjectsTypes.Double, 2.5);
            ScriptManager manager = new ScriptManager();
            XmlNode root = manager.CreateNode("CMDS");
            saved.Save(manager, root);

            Command loaded = new Command("Mouse", "Click", "Api");
            Add(loaded, "S", BaseObjectsTypes.String);
            // B starts as false so the load visibly has to change it.
            Add(loaded, "B", BaseObjectsTypes.Boolean, false);
            Add(loaded, "I", BaseObjectsTypes.Integer);
            Add(loaded, "R", BaseObjectsTypes.Rectangle);
            Add(loaded, "P", BaseObjectsTypes.Point);
            Add(loaded, "A", BaseObjectsTypes.Array);
            Assert.Equal("", loaded.Parameters.Load(loaded, root["CMD"]["PARS"]));

            // Values come back in typed form, except Integer, which reads back as the string 7.
            Assert.Equal(new object[] { "text", true, "7", new Rectangle(1, 2, 3, 4), new Point(8, 9) },
                new[] { "S", "B", "I", "R", "P" }.Select(name => loaded.Parameters.GetValue(name)));
            Assert.Equal(new[] { "x", "y" }, (IEnumerable<string>)loaded.Parameters.GetValue("A"));
            XmlNode again = manager.CreateNode("CMDS");
            loaded.Save(manager, again);
            // Only the first six PAR elements are compared, those the loaded command declared, so
            // saving after loading reproduces the same XML.
            Func<XmlNode, string> pars = cmds => string.Concat(cmds["CMD"]["PARS"].ChildNodes.Cast<XmlNode>().Take(6).Select(par => par.OuterXml));
            Assert.Equal(pars(root), pars(again));
            // The undeclared parameter is added but hidden and keeps its saved Double type.
            IParameter extra = loaded.Parameters["Extra"];
            Assert.False(extra.Visible);
            Assert.Equal(BaseObjectsTypes.Double, extra.BaseValue.Type);
        }

        [Fact]
        public void InputTextShowsTheValueInTheWaitText()
        {
            Command command = new Command("Keyboard", "Type", "Api");
            Parameter text = Add(command, "Text", BaseObjectsTypes.String, "a\r\nb\\nc");
            Parameter flag = Add(command, "Flag", BaseObjectsTypes.Boolean, true);

            // Both a real CR LF pair and the two-character backslash n text become spaces: CR LF
            // gives two spaces, backslash n gives one.
            Assert.Equal("Text" + Resources.WaitText + "a  b c" + Resources.CloseBracket, text.InputText);
            // A Boolean shows a click prompt chosen by its value instead of the value itself.
            Assert.Equal("Flag" + Resources.WaitText + Resources.ClickForWaitInTrue + Resources.CloseBracket, flag.InputText);
            flag.Value = false;
            flag.Optional = true;
            // An optional parameter gets a leading bracket and the optional wait text.
            Assert.Equal("[Flag" + Resources.OptionalWaitText + Resources.ClickForWaitInFalse + Resources.CloseBracket, flag.InputText);
            text.Memo = true;
            text.Value = "a\r\nb";
            // With Memo set, a line break is shown as the parameter's AAEnterCharacter instead of
            // spaces.
            Assert.Equal("Text" + Resources.WaitText + "a" + text.AAEnterCharacter + "b" + Resources.CloseBracket, text.InputText);
        }

        [Fact]
        public void ValidationChecksEmptyValuesAndEachType()
        {
            Parameter parameter = Add(new Command("G", "C", "Api"), "Value", BaseObjectsTypes.Integer);
            string invalid = string.Format(Resources.InvalidValue, "Value");

            // A required parameter with no value fails Validate with the not-optional message
            // naming it.
            Assert.Equal(string.Format(Resources.NotOptionalParameter, "Value"), parameter.Validate());
            parameter.Optional = true;
            Assert.Equal("", parameter.TryValue(""));

            var cases = new (BaseObjectsTypes type, object good, string bad)[]
            {
                (BaseObjectsTypes.Date, "2024-01-31", "31 Febtember"),
                (BaseObjectsTypes.Integer, "12", "1.5"),
                (BaseObjectsTypes.Float, "1.5", "one"),
                (BaseObjectsTypes.Double, "2.5", "two"),
                (BaseObjectsTypes.Numeric, "3", "3x"),
                (BaseObjectsTypes.Boolean, "false", "maybe"),
                (BaseObjectsTypes.List, new List<string> { "a" }, "<list>"),
            };
            // One parameter is reused with a changing Type, so TryValue checks against the current
            // type: a good value gives an empty string, a bad one the invalid-value message.
            foreach (var check in cases)
            {
                parameter.Type = check.type;
                Assert.Equal("", parameter.TryValue(check.good));
                Assert.Equal(invalid, parameter.TryValue(check.bad));
            }
            parameter.Type = BaseObjectsTypes.List;
            // A List accepts either a list object or XML text made of item elements.
            Assert.Equal("", parameter.TryValue("<list><item>a</item></list>"));
            parameter.Type = BaseObjectsTypes.File;
            Assert.Equal("", parameter.TryValue("anything"));
            parameter.Type = BaseObjectsTypes.Point;
            Assert.Equal(invalid, parameter.TryValue("1,2"));
        }

        [Fact]
        public void ValidationChecksVariables()
        {
            Parameter parameter = Add(new Command("G", "C", "Api"), "Value", BaseObjectsTypes.Integer);

            // Text between dollar signs counts as a variable reference and is refused unless
            // F2Support is on.
            Assert.Equal(string.Format(Resources.NotSupportVariable, "Value"), parameter.TryValue("$Date$"));
            parameter.F2Support = true;
            Assert.Equal("", parameter.TryValue("$Date$"));
            // With support on, a known system variable passes but an unknown name is an invalid
            // value.
            Assert.Equal(string.Format(Resources.InvalidValue, "Value"), parameter.TryValue("$Nothing$"));
            parameter.F2Support = false;
            parameter.Type = BaseObjectsTypes.Variable;
            // The Variable type accepts a variable without F2Support, and a String parameter
            // accepts even an unknown name.
            Assert.Equal("", parameter.TryValue("$ComputerName$"));
            parameter.Type = BaseObjectsTypes.String;
            Assert.Equal("", parameter.TryValue("$Nothing$"));
        }

        [Fact]
        public void SystemVariablesDependOnTheCertificateType()
        {
            try
            {
                // Freelancer and Premier certificates give categories without a Certification
                // entry.
                foreach (CertificateTypes type in new[] { CertificateTypes.Freelancer, CertificateTypes.Premier })
                {
                    Common.CertificateType = type;
                    Manager.LoadSystemVariables();
                    Assert.DoesNotContain(Manager.Categories, category => category.Name == "Certification");
                }

                Common.CertificateType = CertificateTypes.Standard;
                Manager.LoadSystemVariables();
                // Loading twice still leaves exactly one Certification category, so repeated loads
                // do not duplicate it.
                Manager.LoadSystemVariables();
                Assert.Single(Manager.Categories, category => category.Name == "Certification");
                List<SystemVariable> variables = Manager.Categories.SelectMany(category => category.Variables).ToList();
                // Date carries a year-month-day format, while a non-date variable such as
                // ComputerName has an empty one.
                Assert.Equal("yyyy-MM-dd", variables.Single(variable => variable.Name == "Date").DateFormat);
                Assert.Equal("", variables.Single(variable => variable.Name == "ComputerName").DateFormat);
            }
            finally
            {
                Common.CertificateType = CertificateTypes.Standard;
            }
        }

        [Fact]
        public void ClonesHoldTheirOwnBaseObjects()
        {
            Command command = NewCommand("Type", "hello");
            Parameter parameter = (Parameter)command.Parameters[0];

            Parameter copy = parameter.Clone();
            ParameterCollection copies = command.Parameters.Clone();
            Command commandCopy = (Command)command.Clone();
            // Each copy is changed differently, through Value on the cloned parameter and through
            // BaseValue on the cloned collection and command.
            copy.Value = "changed";
            copies[0].BaseValue.Value = "changed too";
            commandCopy.Parameters[0].BaseValue.Value = "changed again";

            // None of those changes reach the original, so each clone owns its base object; the
            // copied command is also the parent of its copied parameters.
            Assert.Equal("hello", parameter.Value);
            Assert.Equal(BaseObjectsTypes.String, copy.BaseValue.Type);
            Assert.Same(commandCopy, ((Parameter)commandCopy.Parameters[0]).ParentCommand);
        }

        /// <summary>
        /// Parses one PAR element into an ObjectDefinition and asserts that reading it reports no
        /// error.
        /// </summary>
        static ObjectDefinition Definition(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            ObjectDefinition definition = new ObjectDefinition();
            Assert.Equal("", definition.ReadFromXml(document.DocumentElement));
            return definition;
        }

        [Fact]
        public void ImportAddsADefinitionOnceOnlyWithIsVR()
        {
            ObjectDefinition definition = Definition("<PAR NAM=\"Count\" TYPE=\"Integer\" DEFVAL=\"5\" EXPWRD=\"Times\" OPT=\"True\" />");
            Command command = new Command("G", "C", "Api");

            // Without IsVR set, ImportParameter adds nothing.
            command.Parameters.ImportParameter(definition);
            Assert.Empty(command.Parameters);
            try
            {
                Common.IsVR = true;
                command.Parameters.ImportParameter(definition);
                // Importing the same definition twice adds it once; the distinct Speed definition
                // adds a second parameter, giving two.
                command.Parameters.ImportParameter(definition);
                command.Parameters.ImportParameter(Definition("<PAR NAM=\"Speed\" TYPE=\"Float\" DEFVAL=\"1.5\" />"));
            }
            finally
            {
                Common.IsVR = false;
            }

            Assert.Equal(2, command.Parameters.Count);
            Parameter parameter = (Parameter)command.Parameters[0];
            // NAM, EXPWRD, TYPE, DEFVAL and OPT become name, expert word, type, typed value and
            // Optional, with DEFVAL 5 read as the integer 5.
            Assert.Equal(new object[] { "Count", "Times", BaseObjectsTypes.Integer, 5, true },
                new object[] { parameter.Name, parameter.ExpertWord, parameter.Type, parameter.Value, parameter.Optional });
            Assert.Equal(1.5, command.Parameters.GetValue("Speed"));
        }

        [Fact]
        public void BaseObjectsKeepTheirValueRules()
        {
            // TRUE in capitals reads as true, while other words such as yes read as false.
            Assert.Equal(true, new BooleanObject("TRUE").Value);
            Assert.Equal(false, new BooleanObject("yes").Value);
            // A null image and an empty string both hold an empty string, but an empty
            // StringObject converts to null and Create of empty text returns null.
            Assert.Equal("", new ImageObject(null).Value);
            Assert.Equal("", new StringObject("").Value);
            Assert.Null(new StringObject("").ConvertToString());
            Assert.Null(StringObject.Create(""));
            Assert.Equal("3.5", DoubleObject.Create(3.5).ConvertToString());
            List<string> items = new List<string> { "a" };
            StringListObject list = new StringListObject();
            // Setting a list stores that same instance, and a later null assignment is ignored,
            // keeping the previous list.
            list.Value = items;
            Assert.Same(items, list.Value);
            list.Value = null;
            Assert.Same(items, list.Value);
        }

        [Fact]
        public void BaseObjectsNeedAScriptManager()
        {
            // Each base object returns the InvalidScriptManagerObject text instead of writing when
            // given a null ScriptManager.
            XmlNode node = new XmlDocument().CreateElement("PAR");
            string error = CoreErrors.InvalidScriptManagerObject.ToString();

            Assert.Equal(error, new BooleanObject(true).AppendToXml(null, node));
            Assert.Equal(error, new ImageObject("x").AppendToXml(null, node));
            Assert.Equal(error, new StringObject("x").AppendToXml(null, node));
            Assert.Equal(error, new DoubleObject(1.0).WriteXml(null, node));
            Assert.Equal(error, new StringListObject().SaveToXml(null, node));

            ScriptManager manager = new ScriptManager();
            // An empty list saved with a real manager adds no child elements to the node.
            new StringListObject().SaveToXml(manager, node);
            Assert.False(node.HasChildNodes);
        }
    }
}
