using System;

namespace Requirement
{
	/// <summary>
	/// A class that can test itself.
	/// </summary>
	public interface Testable
	{
		/// <summary>
		/// Run the self test
		/// </summary>
		/// <returns>true when the test passed</returns>
		bool test();
	}
}
