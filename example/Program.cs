using System;

namespace Example
{
	static class Program
	{
		/// <summary>
		/// Boots the host before running it on standard input.
		/// </summary>
		static void Main()
		{
			Host.Boot();
			Host.Run(Console.In);
		}
	}
}
