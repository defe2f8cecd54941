namespace AssemblyCSharp
{
	/// <summary>
	/// One block of a board being generated, before it is placed as a BlockData.
	/// </summary>
	public class block
	{
		public BlockColor	eColor;
		public BlockShape	eShape;
		public bool			bBomb;
	}
}
