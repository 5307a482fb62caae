/*
 * Declares the small fixed value sets the program uses for weight and height units, gender,
 * connection way, support state, reading tags, meter kinds and import progress; the unit and
 * gender sets are stored as bytes.
 */
namespace NewPCLink
{
    internal enum eUnitWeight : byte
    {
        kg,
        pound
    }

    internal enum eUnitHeight : byte
    {
        cm,
        inch
    }

    internal enum eGender : byte
    {
        Male,
        Female,
        Unspecified
    }

    internal enum ConWay_Status
    {
        BLE = 0,
        HID = 1,
        RS232 = 2
    }

    /// <summary>
    /// Unread is a third state beside yes and no, used before support is known.
    /// </summary>
    internal enum Support_Status
    {
        No_Support = 0, //0
        Support = 1,    //1
        Unread = 2      //2
    }

    internal enum eMeterTag
    {
        Gen = 0,
        AC = 1,
        PC = 2,
        QC = 3,
        Exercise = 4,
        BedTime = 5,
        Fasting = 6
    }

    public enum eMeterType
    {
        MP = 0,
        BP = 1,
        _2in1 = 2,
        Irt = 3
    }

    public enum eLastImport
    {
        Last_Import = 1,  //一次抓完資料
        Not_Last_Import = 0  //有資料待抓
    }
}
