/*
 * xUnit tests run against a fresh copy of default.xml holding A1, A2, B1 and B2. Most tests drive
 * XmlHandler directly, and some go through the dialogs by control name or reflection. Others check
 * Form1 at start-up, ColumnSorter ordering and Heading console output. Tests run one at a time, so
 * the Console.Out swap cannot overlap another test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Requirement.Tests
{
	public class RequirementTests
	{
		/// <summary>
		/// xUnit makes a new instance per test, so each test has its own temp file.
		/// </summary>
		private string file = Path.GetTempFileName();

		/// <summary>
		/// A handler on a copy of the shipped default.xml, as Form1 loads it
		/// </summary>
		private XmlHandler load()
		{
			// Overwrite must be true because GetTempFileName has already created the file.
			File.Copy("default.xml", file, true);
			XmlHandler handler = new XmlHandler();
			handler.load(file);
			return handler;
		}

		/// <summary>
		/// Rows come in document order; index 0 is the number, 1 the title.
		/// </summary>
		private static string[] column(XmlHandler handler, int index)
		{
			return handler.show().Select(item => item.SubItems[index].Text).ToArray();
		}

		[Fact]
		public void StartListsDefaultXmlInFiveColumns()
		{
			using (Form1 form = new Form1())
			{
				ListView lv = form.Controls.OfType<ListView>().Single();
				Assert.Equal("Requirement - default.xml", form.Text);
				Assert.Equal(5, lv.Columns.Count);
				// Sorted before comparing, so the assertion does not depend on the list's row
				// order.
				Assert.Equal(new[] { "A1", "A2", "B1", "B2" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
			}
		}

		[Fact]
		public void SortOrdersRowsByTheClickedColumnText()
		{
			ListViewItem[] rows = load().show();
			// Column 2 is priority, compared as text: High, High, Low, Medium is alphabetical, not
			// by rank.
			Array.Sort(rows, new ColumnSorter { CurrentColumn = 2 });
			Assert.Equal(new[] { "High", "High", "Low", "Medium" }, rows.Select(r => r.SubItems[2].Text));
		}

		[Fact]
		public void EditWritesTitlePriorityAndParentsBack()
		{
			XmlHandler handler = load();
			// The default choices are DERIVED, A1, A2, so the unchecked index 2 is A2.
			RequirementForm form = new RequirementForm(handler.getNode("B1"), handler.NodeCollection());
			form.Controls["titleBox"].Text = "Changed";
			form.Controls["priorityBox"].Text = "Low";
			((CheckedListBox)form.Controls["deriveList"]).SetItemChecked(2, false);
			handler.modifyNode(form.returnNode());

			ListViewItem row = handler.show().Single(r => r.Text == "B1");
			Assert.Equal("Changed", row.SubItems[1].Text);
			Assert.Equal("Low", row.SubItems[2].Text);
			Assert.NotEqual("2026-08-03 10:00:00", row.SubItems[4].Text);
			Assert.Equal(new[] { "A1" }, handler.getNode("B1").SelectNodes("derive").Cast<XmlNode>().Select(n => n.InnerText));
		}

		[Fact]
		public void EditOfADeletedRequirementDoesNotBringItBack()
		{
			XmlHandler handler = load();
			RequirementForm form = new RequirementForm(handler.getNode("A2"), handler.NodeCollection());
			handler.deleteNode("A2");
			// The form holds a clone, so modifyNode finds no A2 and returns without inserting it.
			handler.modifyNode(form.returnNode());
			Assert.Null(handler.getNode("A2"));
		}

		[Fact]
		public void NewRequirementsTakeTheNextNumberOfTheirLevelAndAreSaved()
		{
			XmlHandler handler = load();
			CreateNewReq dialog = new CreateNewReq(handler.NodeCollection());
			((CheckedListBox)dialog.Controls["checkedListBox1"]).SetItemChecked(1, true);
			// The private link handler is called with null arguments to set the level to B without
			// a click.
			typeof(CreateNewReq).GetMethod("B_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, null });
			Assert.Equal('B', dialog.RequirementType());

			// Numbers come from the highest of each level plus one: B2 gives B3, A2 gives A3,
			// appended in call order.
			handler.createNode('B', dialog.getDerivFrom());
			handler.createNode('A', null);
			// An empty name saves to the current file, the temp copy.
			handler.save("");

			XmlHandler reloaded = new XmlHandler();
			reloaded.load(file);
			Assert.Equal(new[] { "A1", "A2", "B1", "B2", "B3", "A3" }, column(reloaded, 0));
			Assert.Equal("", column(reloaded, 1)[5]);
			Assert.Equal("A1", reloaded.getNode("B3")["derive"].InnerText);
			Assert.Equal(new[] { "DERIVED", "A1", "A2", "A3" }, reloaded.NodeCollection());
		}

		[Fact]
		public void DeleteRemovesTheRequirement()
		{
			XmlHandler handler = load();
			handler.deleteNode("A2");
			Assert.Equal(new[] { "A1", "B1", "B2" }, column(handler, 0));
			Assert.Equal(new[] { "DERIVED", "A1" }, handler.NodeCollection());
		}

		[Fact]
		public void SearchFindsByNumberOrTitleWordAndMissesOtherwise()
		{
			XmlHandler handler = load();
			SearchForm form = new SearchForm();
			Assert.Equal("", form.returnWord());
			// Shown so that PerformClick below raises Click, which stores the word and closes the
			// form.
			form.Show();
			form.Controls["textBox1"].Text = "Sort";
			((RadioButton)form.Controls["titleButton"]).Checked = true;
			((Button)form.Controls["button1"]).PerformClick();

			Assert.Equal("title", form.returnSearchType());
			Assert.Equal("B2", handler.search("", form.returnWord())["number"].InnerText);
			Assert.Equal("A2", handler.search("A2", "")["number"].InnerText);
			Assert.Null(handler.search("Z9", ""));
			Assert.Null(handler.search("", "no such words"));
		}

		[Fact]
		public void SaveAsMakesTheNewFileCurrentAndNewfileLoadsEmpty()
		{
			XmlHandler handler = load();
			string other = Path.GetTempFileName();
			// The other file becomes current, so the later save("") goes there and the first file
			// keeps all four rows.
			handler.save(other);
			handler.deleteNode("A1");
			handler.save("");

			XmlHandler reloaded = new XmlHandler();
			reloaded.load(file);
			Assert.Equal(4, reloaded.show().Length);
			reloaded.load(other);
			Assert.Equal(3, reloaded.show().Length);

			// newfile leaves the loaded document alone; only the load after it empties the list.
			reloaded.newfile(other);
			reloaded.load(other);
			Assert.Empty(reloaded.show());
			Assert.Equal(new[] { "DERIVED" }, reloaded.NodeCollection());
		}

		[Fact]
		public void HeadingPrintsEveryStyle()
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			// Output is captured, and the finally block restores the console even when the test
			// fails.
			Console.SetOut(output);
			try
			{
				Assert.True(new Heading().test());
			}
			finally
			{
				Console.SetOut(console);
			}
			string text = output.ToString();
			Assert.Contains("====< This is test for ouput a line >==================\n", text);
			Assert.Contains("  ===< This is test for ouput a block >===", text);
			Assert.Contains("    This is Underline style\n    -----------------------", text);
			Assert.Contains("    !!! This is test for ouput a line with exclamation !!!", text);
		}
	}
}
