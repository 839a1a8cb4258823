using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Requirement
{
	/// <summary>
	/// Search dialog: a word, and whether it is a number or part of a title.
	/// </summary>
	public class SearchForm : System.Windows.Forms.Form
	{

		private string word = "";
		private TextBox textBox1;
		private RadioButton numberButton;
		private RadioButton titleButton;
		private Button button1;
		private System.ComponentModel.IContainer components = null;

		public SearchForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The word searched for; "" unless the Search button closed the dialog
		/// </summary>
		public string returnWord()
		{
			return word;
		}
		/// <summary>
		/// "number" or "title"
		/// </summary>
		public string returnSearchType()
		{
			return numberButton.Checked ? "number" : "title";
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.numberButton = new System.Windows.Forms.RadioButton();
			this.titleButton = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(264, 23);
			this.textBox1.TabIndex = 0;
			// 
			// numberButton
			// 
			this.numberButton.Checked = true;
			this.numberButton.Location = new System.Drawing.Point(16, 48);
			this.numberButton.Name = "numberButton";
			this.numberButton.Size = new System.Drawing.Size(80, 24);
			this.numberButton.TabIndex = 1;
			this.numberButton.Text = "number";
			// 
			// titleButton
			// 
			this.titleButton.Location = new System.Drawing.Point(104, 48);
			this.titleButton.Name = "titleButton";
			this.titleButton.Size = new System.Drawing.Size(80, 24);
			this.titleButton.TabIndex = 2;
			this.titleButton.Text = "title";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(200, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 3;
			this.button1.Text = "Search";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// SearchForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(296, 88);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button1,
																		  this.titleButton,
																		  this.numberButton,
																		  this.textBox1});
			this.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "SearchForm";
			this.Text = "Search";
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			word = textBox1.Text;
			this.Close();
		}
	}
}
