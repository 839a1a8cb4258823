using System;

namespace Requirement
{
	/// <summary>
	/// Summary description for Heading.
	/// </summary>
	public class Heading : Testable
	{
		#region Constructors
		public Heading()
		{
		}
		#endregion

		#region Public functions
		/// <summary>
		/// Print context with '=' at both head and end
		/// </summary>
		/// <param name="context"></param>
		public static void line(string context)
		{
			// The heading is padded with '=' to 55 characters. A string of 48 or more characters
			// adds 7 for the brackets and gets no padding, which makes the line longer than 55.
			context = "====< "+context+" >";
			int count = context.Length;
			for(int i=0; i<55-count; i++)
				context += "="; 
			Console.WriteLine(context);
		}

		/// <summary>
		/// Print context with '-' on the bottom
		/// </summary>
		/// <param name="context"></param>
		public static void underline(string context)
		{

			int count = context.Length;
			// The dashes match the length of the original text, so they sit under it after the
			// four-space indent.
			context = "    " +  context  + "\n    ";
			for(int i=0; i<count; i++)
				context += "-";
			context += "\n";
			Console.WriteLine(context);
		}

		/// <summary>
		/// Indexed printing
		/// </summary>
		/// <param name="context"></param>
		public static void block(string context)
		{
			string tmp = "  ";
			// The bar is ten characters longer than the text, which is exactly the width of "===<
			// " and " >===" around it.
			for(int i=0;i<context.Length+10;i++)
				tmp += "=";
			context = tmp + "\n  ===< " + context + " >===\n" + tmp + "\n";
			Console.WriteLine(context);
		}

		/// <summary>
		/// Print context with exclamation mark
		/// </summary>
		/// <param name="context"></param>
		public static void exclamation(string context)
		{
			Console.WriteLine("    !!! "+context+" !!!\n\n\n\n");
		}
		#endregion

		#region Testable members

		/// <summary>
		/// Test all print styles
		/// </summary>
		/// <returns></returns>
		public bool test()
		{
			// Returns false if any print style throws; otherwise every style ran once.
			try
			{
				Heading.block("This is test for ouput a block");
				Heading.line("This is test for ouput a line");
				Heading.underline("This is Underline style");
				Heading.exclamation("This is test for ouput a line with exclamation");
			}
			catch
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
