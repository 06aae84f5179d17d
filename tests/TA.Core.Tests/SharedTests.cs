/*
 * Exercises small shared helpers: MyTreeNode's parent and child bookkeeping, Indicator's five-part
 * dotted parsing with its all-zero fallback, and RectangleObject's text parsing and XML writing,
 * whose output ParseRectangle must accept again.
 */
using System;
using System.Drawing;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using TA.Core.Shared;
using TA.Core.TaskModel.WindowModel;
using Xunit;

namespace TA.Core.Tests
{
    public class SharedTests
    {
        [Fact]
        public void TreeNodeKeepsChildrenAndRemovesOne()
        {
            MyTreeNode root = new MyTreeNode("root", "Root");
            MyTreeNode first = root.AddChildNode("a", "A");
            MyTreeNode second = root.AddChildNode("b", "B", 3);

            Assert.Same(root, second.ParentNode);
            Assert.Equal(3, second.ImageIndex);

            first.Remove();
            Assert.Equal(new[] { second }, root.Nodes);
            // The root has no parent, so Remove on it leaves its own child list untouched, still
            // holding second.
            root.Remove();
            Assert.Single(root.Nodes);
        }

        [Fact]
        public void IndicatorParsesFiveDottedNumbersAndFallsBackToZeros()
        {
            Indicator indicator = Indicator.Parse("3.1.2.0.4");
            Assert.Equal(new[] { 3, 1, 2, 0, 4 },
                new[] { indicator.Id, indicator.LocationId, indicator.SizeId, indicator.StateId, indicator.ResolutionId });

            // Too few parts, non-numeric parts and null all give zero in every field rather than
            // throwing.
            foreach (string bad in new[] { "1.2.3", "a.b.c.d.e", null })
            {
                Indicator zero = Indicator.Parse(bad);
                Assert.Equal(new[] { 0, 0, 0, 0, 0 },
                    new[] { zero.Id, zero.LocationId, zero.SizeId, zero.StateId, zero.ResolutionId });
            }
        }

        [Fact]
        public void RectangleParsesWithAndWithoutBrackets()
        {
            Assert.Equal(new Rectangle(1, 2, 30, 40), RectangleObject.ParseRectangle("(1, 2, 30, 40)").Value);
            Assert.Equal(new Rectangle(1, 2, 30, 40), RectangleObject.ParseRectangle("1,2,30,40").Value);
            // Empty text yields null, while a wrong part count such as three numbers throws
            // exactly System.Exception.
            Assert.Null(RectangleObject.ParseRectangle(""));
            Assert.Throws<Exception>(() => RectangleObject.ParseRectangle("1,2,3"));
        }

        [Fact]
        public void RectangleWrittenToXmlParsesBack()
        {
            ScriptManager manager = new ScriptManager();
            var node = manager.CreateNode("PAR");

            Assert.Equal("", new RectangleObject(new Rectangle(1, 2, 30, 40)).SaveToXml(manager, node));
            // SaveToXml returns an empty string on success and writes Rectangle's ToString form,
            // which ParseRectangle reads back despite the braces and X= labels.
            Assert.Equal("{X=1,Y=2,Width=30,Height=40}", node.InnerText);
            Assert.Equal(new Rectangle(1, 2, 30, 40), RectangleObject.ParseRectangle(node.InnerText).Value);
            // The same node is written again, and a negative X survives the round trip.
            new RectangleObject(new Rectangle(-5, 2, 30, 40)).SaveToXml(manager, node);
            Assert.Equal(new Rectangle(-5, 2, 30, 40), RectangleObject.ParseRectangle(node.InnerText).Value);
        }
    }
}
