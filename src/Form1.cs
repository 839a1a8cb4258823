/*
 * Main window that lists requirements from an XML store and lets the user edit, create, delete,
 * search, save and reload them. All data goes through the one XmlHandler held in handler: each
 * change is made through it, then updateList rebuilds the list view rows from handler.show().
 * XmlDatabaseFile names the current file, and the value temp means none has been chosen, which
 * turns Save into Save as. Editors opened by activating a row or by search are modeless, and their
 * Closing event pushes the edited node back to the handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Requirement
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{

		private XmlHandler handler;
		/// <summary>
		/// Shared by every column click; its CurrentColumn decides which subitem lv.Sort compares.
		/// </summary>
		private ColumnSorter cSorter = new ColumnSorter();
		private ListView lv = new ListView();
		private string XmlDatabaseFile = "temp";
		private MainMenu mainMenu1;
		private MenuItem newRequirementMenuItem;
		private MenuItem deleteRequirementMenuItem;
		private MenuItem searchMenuItem;
        private ToolTip toolTip1;
		private MenuItem fileMenuItem;
		private MenuItem saveMenuItem;
		private MenuItem saveAsMenuItem;
		private MenuItem loadMenuItem;
		private MenuItem separatorMenuItem;
		private MenuItem editMenuItem;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Construct the requirement manipulation form
		/// </summary>
		public Form1()
		{
			InitializeComponent();

			mainMenu1 = new MainMenu();
			this.newRequirementMenuItem = new MenuItem();
			this.deleteRequirementMenuItem = new MenuItem();
			this.searchMenuItem = new MenuItem();

			// Setting Parent adds the list view to this form, and Fill docks it over the whole
			// client area.
			lv.Parent = this;
			lv.BackColor = System.Drawing.Color.Ivory;
			lv.Dock = DockStyle.Fill;
			lv.View = View.Details;
			lv.ItemActivate += new EventHandler(selectItem);


			lv.ListViewItemSorter = cSorter;

	
        toolTip1.SetToolTip(
            this.lv, "Edit:   Double click the Number of the Requirement\nDelete: Select a requirement first and press Delete Requirement menu\nAdd:    Press the New Requirement menu\n"
            );


			// Hooked before the first load, so closing the window asks the current handler to
			// save.
			this.Closing += new System.ComponentModel.CancelEventHandler(saveAllData);
			loadDefaultFile();
		}
		private void loadDefaultFile()
		{
			// Clear removes columns as well as rows, so the columns are added again below.
			lv.Clear();
			handler = new XmlHandler();
			handler.load("default.xml");
			XmlDatabaseFile = "default.xml";
			string[] columns = 
			{
				" No. ",
				"             Title             ",
				"Priority",
				" Creation Time ",
				"Last Modification"
			};
		
			// Each width is ten pixels per character of the padded header; for example, " Creation
			// Time " has 15 characters and gets 150.
			for (int i=0; i<columns.Length; i++)
				lv.Columns.Add(columns[i], columns[i].Length * 10, HorizontalAlignment.Center);

			lv.ColumnClick += new ColumnClickEventHandler(listViewSort);

			this.Text = "Requirement - " + XmlDatabaseFile;

			updateList();
		}
		private void loadFromFile()
		{
			
			lv.Clear();			
			OpenFileDialog browser = new OpenFileDialog();
			browser.Filter = "XML file|*.xml";
			browser.InitialDirectory = Environment.CurrentDirectory;
			browser.Title = "Please select any xml database file";
			// A fresh handler replaces the old one, so the caller must save the old data first, as
			// loadMenuItem_Click does.
			handler = new XmlHandler();

			// On cancel the current file is loaded again, and when it is still temp,
			// handler.newfile("temp") runs first.
			if (browser.ShowDialog() == DialogResult.OK)
				XmlDatabaseFile = browser.FileName;
			else if (XmlDatabaseFile == "temp")
				handler.newfile("temp");

			handler.load(XmlDatabaseFile);

			string[] columns = 
			{
				" No. ",
				"             Title             ",
				"Priority",
				" Creation Time ",
				"Last Modification"
			};
		
			for (int i=0; i<columns.Length; i++)
				lv.Columns.Add(columns[i], columns[i].Length * 10, HorizontalAlignment.Center);

			lv.ColumnClick += new ColumnClickEventHandler(listViewSort);

			this.Text = "Requirement - " + XmlDatabaseFile;

			updateList();
		}

		// Save data to the current xml file when closing the program
		private void saveAllData(object obj, System.ComponentModel.CancelEventArgs e)
		{

			// Runs on every close, with no prompt and no check for changes.
			handler.save("");

		}
		// Handler for sorting list view
		private void listViewSort(object sender, ColumnClickEventArgs e)
		{
			// The column must be recorded before sorting because Compare reads it; rows sort in
			// ascending string order with no toggle.
			cSorter.CurrentColumn = e.Column;
			lv.Sort();
		}
		// Handler for editing requirement
		/// <summary>
		/// Pop up a form for edit this requirement.
		/// </summary>
		/// <param name="obj">which object will activate this handler</param>
		/// <param name="ea"></param>
		protected void selectItem(object obj, EventArgs ea) 
		{
			// Find out which item has been selected to edit
			ListView lv=(ListView)obj;
			// Copies the selection into an array so the loop works on a fixed snapshot; several
			// selected rows open several editors.
			int[] indices=new int[lv.SelectedIndices.Count];
			lv.SelectedIndices.CopyTo(indices, 0);

			// Pop up the form for each chosen item
			foreach(int index in indices) 
			{
				// The row's Text is its No. column, which serves as the key to fetch the node.
				RequirementForm f=new RequirementForm(handler.getNode(lv.Items[index].Text), handler.NodeCollection());
				f.Closing+=new System.ComponentModel.CancelEventHandler(saveModifiedReq);
				f.Show();
			}
		}
		protected void saveModifiedReq(object obj, System.ComponentModel.CancelEventArgs e)
		{
			// Takes the edited node from the closing editor, writes it to the handler and then
			// rebuilds the rows.
			RequirementForm f=(RequirementForm)obj;
			handler.modifyNode(f.returnNode());
			updateList();
		}
		private void updateList()
		{
			// BeginUpdate and EndUpdate stop the list from repainting while all rows are replaced.
			lv.BeginUpdate();
			lv.Items.Clear();
			lv.Items.AddRange(handler.show());
			lv.EndUpdate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.loadMenuItem = new System.Windows.Forms.MenuItem();
			this.separatorMenuItem = new System.Windows.Forms.MenuItem();
			this.editMenuItem = new System.Windows.Forms.MenuItem();
			this.newRequirementMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteRequirementMenuItem = new System.Windows.Forms.MenuItem();
			this.searchMenuItem = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.fileMenuItem,
																					  this.editMenuItem,
																					  this.searchMenuItem});
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.saveMenuItem,
																					  this.saveAsMenuItem,
																					  this.loadMenuItem,
																					  this.separatorMenuItem});
			this.fileMenuItem.Text = "&File";
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Index = 0;
			this.saveMenuItem.Text = "Save";
			this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
			// 
			// saveAsMenuItem
			// 
			this.saveAsMenuItem.Index = 1;
			this.saveAsMenuItem.Text = "Save as";
			this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
			// 
			// loadMenuItem
			// 
			this.loadMenuItem.Index = 2;
			this.loadMenuItem.Text = "Load";
			this.loadMenuItem.Click += new System.EventHandler(this.loadMenuItem_Click);
			// 
			// separatorMenuItem
			// 
			this.separatorMenuItem.Index = 3;
			this.separatorMenuItem.Text = "-";
			// 
			// editMenuItem
			// 
			this.editMenuItem.Index = 1;
			this.editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.newRequirementMenuItem,
																					  this.deleteRequirementMenuItem});
			this.editMenuItem.Text = "&Edit";
			// 
			// newRequirementMenuItem
			// 
			this.newRequirementMenuItem.Index = 0;
			this.newRequirementMenuItem.Text = "&New Requirement";
			this.newRequirementMenuItem.Click += new System.EventHandler(this.newRequirementMenuItem_Click);
			// 
			// deleteRequirementMenuItem
			// 
			this.deleteRequirementMenuItem.Index = 1;
			this.deleteRequirementMenuItem.Text = "&Delete Requirement";
			this.deleteRequirementMenuItem.Click += new System.EventHandler(this.deleteRequirementMenuItem_Click);
			// 
			// searchMenuItem
			// 
			this.searchMenuItem.Index = 2;
			this.searchMenuItem.Text = "&Search";
			this.searchMenuItem.Click += new System.EventHandler(this.searchMenuItem_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 250;
			this.toolTip1.ReshowDelay = 100;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.ClientSize = new System.Drawing.Size(762, 417);
			this.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Form1";

		}
		#endregion
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void newRequirementMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog receives the current requirement list; if it closes with neither 'A' nor
			// 'B', nothing is created or saved.
			CreateNewReq f = new CreateNewReq(handler.NodeCollection());
			f.ShowDialog();
			if (f.RequirementType() == 'A')
			{
				handler.createNode('A', null);
				handler.save("");
				updateList();
			}
			else if (f.RequirementType() == 'B')
			{
				// B nodes carry the checked parent entries, while A nodes get null.
				handler.createNode('B', f.getDerivFrom());
				handler.save("");
				updateList();
			}
		}

		private void searchMenuItem_Click(object sender, System.EventArgs e)
		{
			SearchForm s = new SearchForm();
			s.ShowDialog();

			string searchitem = s.returnWord();
			XmlNode node = null;
			// An empty word ends the search silently, and an unknown search type leaves node null
			// and shows the not-found message.
			if (searchitem.Length == 0)
				return;
			// A number search fills the first argument and a title search fills the second.
			if (s.returnSearchType() == "number")
				node = handler.search(searchitem, "");
			else if (s.returnSearchType() == "title")
				node = handler.search("", searchitem);

			if (node != null)
			{
				RequirementForm r = new RequirementForm(node, handler.NodeCollection());
				r.Closing+=new System.ComponentModel.CancelEventHandler(saveModifiedReq);
				r.Show();
			}
			else
				MessageBox.Show("Sorry, can't find any matching requirement");
		}

		private void deleteRequirementMenuItem_Click(object sender, System.EventArgs e)
		{
			// Acts on the focused row, not the selection, and deletes by its No. text only after a
			// Yes answer.
			if (lv.FocusedItem == null)
				MessageBox.Show("Please select one requirement to delete");
			else
			{
				DialogResult result = MessageBox.Show("Are you sure you want to delete " + lv.FocusedItem.Text + "?", "Delete Argument", MessageBoxButtons.YesNo);

				if (DialogResult.Yes == result)
				{
					handler.deleteNode(lv.FocusedItem.Text);
					updateList();
				}
			}
		}

		private void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			// temp means no file has been chosen yet, so Save falls through to Save as.
			if (XmlDatabaseFile == "temp")
				saveAsMenuItem_Click(this, EventArgs.Empty);
			else
			{
				handler.save("");
                MessageBox.Show("file saved");
			}
		}

		private void saveAsMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog b = new SaveFileDialog();
			b.AddExtension = true;
			b.Filter ="XML file|*.xml";
			if (b.ShowDialog() == DialogResult.OK)
			{
				// On cancel nothing is saved, and the current name and title stay unchanged.
				handler.save(b.FileName);
				XmlDatabaseFile = b.FileName;
				this.Text = "Requirement - " + XmlDatabaseFile;
			}
		}

		private void loadMenuItem_Click(object sender, System.EventArgs e)
		{
			// Saves the current data before loadFromFile swaps in a new handler.
			handler.save("");
			loadFromFile();
		}
	}
}
