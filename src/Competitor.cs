/// <summary>
/// Plain data holder pairing an FBID and Name with an nRecord value.
/// </summary>
public class Competitor  {

    public Competitor()
    {

    }

    public string FBID
    {
        get;
        set;
    }
    public int nRecord
    {
        get;
        set;
    }

    public string Name
    {
        get;
        set;
    }

}
