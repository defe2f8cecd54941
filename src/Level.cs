using UnityEngine;

public class Level  {

    public int nLevel;
    /// <summary>
    /// Block count in one line.
    /// </summary>
    public int nBlocks; //blocks in 1 line
    public int nColor; //colors of blocks
    public int nShape;// shape 

}
