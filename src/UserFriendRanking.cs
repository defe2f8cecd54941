/// <summary>
/// One ranking row with id, name, score, rank and location fields.
/// </summary>
public class UserFriendRanking {
    
    public string szFBID;
    public string szUserName;
    public double fScore;
    public int nRank;

    public string szSchool;
    public string szCountry;
    public string szCity;
}
