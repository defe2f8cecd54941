/*
 * Holds a record value, experience and level, all zero when built, with dtRecordDate set to the
 * UTC time of creation.
 */
using System;

public class Record
{
    public Record()
    {
        nRecord = 0;
        Exp = 0;
        this.Level = 0;
        dtRecordDate = DateTime.UtcNow;
    }
    public int nRecord
    {
        get;
        set;
    }

    public int Exp
    {
        get;
        set;
    }

    public int Level
    {
        get;
        set;
    }

    public DateTime dtRecordDate
    {
        get;
        set;
    }
}
