/*
 * Shows one requirement node for editing and turns the edits back into a node for the caller to
 * store. The constructor clones the node and fills the boxes and the parent checklist from it.
 * returnNode then writes the editable fields into that clone and gives it back.
 * XmlHandler.modifyNode swaps the clone in for the stored requirement with the same number. Until
 * then, nothing done in the window reaches the database.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Requirement
{
	/// <summary>
	/// Edit window of one requirement: title and priority, and the parents of a B requirement.
	/// </summary>
	public class RequirementForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// The clone that returnNode edits and returns; its owner document is the source node's, so
		/// modifyNode can put it in that document.
		/// </summary>
		private XmlNode requirement;
		private System.Windows.Forms.Label numberLabel;
		private System.Windows.Forms.Label levelLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label priorityLabel;
		private System.Windows.Forms.Label creationLabel;
		private System.Windows.Forms.Label modificationLabel;
		private System.Windows.Forms.Label deriveLabel;
		private TextBox numberBox;
		private TextBox levelBox;
		private TextBox titleBox;
		private TextBox priorityBox;
		private TextBox creationBox;
		private TextBox modificationBox;
		private CheckedListBox deriveList;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Show a copy of node; nodeCollection is the choice of parents for a B requirement
		/// </summary>
		public RequirementForm(XmlNode node, string[] nodeCollection)
		{
			InitializeComponent();
			requirement = node.Clone();
			// The XmlNode indexer gives null for a missing child, so each of the six children must
			// exist or this throws.
			numberBox.Text = node["number"].InnerText;
			levelBox.Text = node["type"].InnerText;
			titleBox.Text = node["title"].InnerText;
			priorityBox.Text = node["priority"].InnerText;
			creationBox.Text = node["creation"].InnerText;
			modificationBox.Text = node["modification"].InnerText;
			this.Text = "Requirement " + numberBox.Text;

			// Only a B requirement derives from others
			deriveLabel.Visible = deriveList.Visible = (levelBox.Text == "B");
			// For an A requirement the list is still filled but stays hidden, and returnNode
			// ignores it.
			deriveList.Items.AddRange(nodeCollection);
			foreach (XmlNode parent in node.SelectNodes("derive"))
			{
				// Only an exact text match is checked. With items DERIVED, A1 and A2, derive
				// children A1 and A2 check indices 1 and 2, and a parent not in the list stays
				// unchecked.
				int index = deriveList.Items.IndexOf(parent.InnerText);
				if (index >= 0)
					deriveList.SetItemChecked(index, true);
			}
		}

		/// <summary>
		/// The requirement with what the window shows
		/// </summary>
		public XmlNode returnNode()
		{
			// Only title and priority are copied back; modifyNode stamps the modification time.
			requirement["title"].InnerText = titleBox.Text;
			requirement["priority"].InnerText = priorityBox.Text;
			if (requirement["type"].InnerText == "B")
			{
				// Every derive child is dropped and rebuilt from the checked items in list order,
				// so with nothing checked a B requirement keeps no derive element.
				foreach (XmlNode parent in requirement.SelectNodes("derive"))
					requirement.RemoveChild(parent);
				foreach (string parent in deriveList.CheckedItems)
					requirement.AppendChild(requirement.OwnerDocument.CreateElement("derive")).InnerText = parent;
			}
			// Every call returns the same clone.
			return requirement;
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
			this.numberLabel = new System.Windows.Forms.Label();
			this.levelLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.creationLabel = new System.Windows.Forms.Label();
			this.modificationLabel = new System.Windows.Forms.Label();
			this.deriveLabel = new System.Windows.Forms.Label();
			this.numberBox = new System.Windows.Forms.TextBox();
			this.levelBox = new System.Windows.Forms.TextBox();
			this.titleBox = new System.Windows.Forms.TextBox();
			this.priorityBox = new System.Windows.Forms.TextBox();
			this.creationBox = new System.Windows.Forms.TextBox();
			this.modificationBox = new System.Windows.Forms.TextBox();
			this.deriveList = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// numberLabel
			// 
			this.numberLabel.Location = new System.Drawing.Point(16, 16);
			this.numberLabel.Name = "numberLabel";
			this.numberLabel.Size = new System.Drawing.Size(120, 23);
			this.numberLabel.Text = "Number";
			// 
			// levelLabel
			// 
			this.levelLabel.Location = new System.Drawing.Point(16, 48);
			this.levelLabel.Name = "levelLabel";
			this.levelLabel.Size = new System.Drawing.Size(120, 23);
			this.levelLabel.Text = "Level";
			// 
			// titleLabel
			// 
			this.titleLabel.Location = new System.Drawing.Point(16, 80);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(120, 23);
			this.titleLabel.Text = "Title";
			// 
			// priorityLabel
			// 
			this.priorityLabel.Location = new System.Drawing.Point(16, 112);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(120, 23);
			this.priorityLabel.Text = "Priority";
			// 
			// creationLabel
			// 
			this.creationLabel.Location = new System.Drawing.Point(16, 144);
			this.creationLabel.Name = "creationLabel";
			this.creationLabel.Size = new System.Drawing.Size(120, 23);
			this.creationLabel.Text = "Creation Time";
			// 
			// modificationLabel
			// 
			this.modificationLabel.Location = new System.Drawing.Point(16, 176);
			this.modificationLabel.Name = "modificationLabel";
			this.modificationLabel.Size = new System.Drawing.Size(120, 23);
			this.modificationLabel.Text = "Last Modification";
			// 
			// deriveLabel
			// 
			this.deriveLabel.Location = new System.Drawing.Point(16, 208);
			this.deriveLabel.Name = "deriveLabel";
			this.deriveLabel.Size = new System.Drawing.Size(120, 23);
			this.deriveLabel.Text = "Derived from";
			// 
			// numberBox
			// 
			this.numberBox.Location = new System.Drawing.Point(144, 16);
			this.numberBox.Name = "numberBox";
			this.numberBox.ReadOnly = true;
			this.numberBox.Size = new System.Drawing.Size(160, 23);
			this.numberBox.TabStop = false;
			// 
			// levelBox
			// 
			this.levelBox.Location = new System.Drawing.Point(144, 48);
			this.levelBox.Name = "levelBox";
			this.levelBox.ReadOnly = true;
			this.levelBox.Size = new System.Drawing.Size(160, 23);
			this.levelBox.TabStop = false;
			// 
			// titleBox
			// 
			this.titleBox.Location = new System.Drawing.Point(144, 80);
			this.titleBox.Name = "titleBox";
			this.titleBox.Size = new System.Drawing.Size(280, 23);
			this.titleBox.TabIndex = 0;
			// 
			// priorityBox
			// 
			this.priorityBox.Location = new System.Drawing.Point(144, 112);
			this.priorityBox.Name = "priorityBox";
			this.priorityBox.Size = new System.Drawing.Size(160, 23);
			this.priorityBox.TabIndex = 1;
			// 
			// creationBox
			// 
			this.creationBox.Location = new System.Drawing.Point(144, 144);
			this.creationBox.Name = "creationBox";
			this.creationBox.ReadOnly = true;
			this.creationBox.Size = new System.Drawing.Size(160, 23);
			this.creationBox.TabStop = false;
			// 
			// modificationBox
			// 
			this.modificationBox.Location = new System.Drawing.Point(144, 176);
			this.modificationBox.Name = "modificationBox";
			this.modificationBox.ReadOnly = true;
			this.modificationBox.Size = new System.Drawing.Size(160, 23);
			this.modificationBox.TabStop = false;
			// 
			// deriveList
			// 
			this.deriveList.CheckOnClick = true;
			this.deriveList.Location = new System.Drawing.Point(144, 208);
			this.deriveList.Name = "deriveList";
			this.deriveList.Size = new System.Drawing.Size(160, 100);
			this.deriveList.TabIndex = 2;
			// 
			// RequirementForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(440, 324);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.numberLabel,
																		  this.levelLabel,
																		  this.titleLabel,
																		  this.priorityLabel,
																		  this.creationLabel,
																		  this.modificationLabel,
																		  this.deriveLabel,
																		  this.numberBox,
																		  this.levelBox,
																		  this.titleBox,
																		  this.priorityBox,
																		  this.creationBox,
																		  this.modificationBox,
																		  this.deriveList});
			this.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "RequirementForm";
			this.Text = "RequirementForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
