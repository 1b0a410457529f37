/*
 * Groups a player's data into personal, physical, technical, mental and statistics objects.
 * PlayerData creates one of each in its constructor and exposes them through getters. PersonalData
 * also derives display values from its raw fields. Flag and photo textures are loaded on first
 * read and cached. The short name and surname are split from name once and then reused.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Oyunculara ait kişisel verileri barındırır. @param List<TacticPos> - Oyuncunun oynayabileceği pozsiyonlar.
/// </summary>
public class PersonalData
{
    public int head;
    public SkinColor skin;
    public HairColor hair;

    public int id;
    public int team_id;
    public int price;
    public int payment;
    public int birth;
    public int contract;
    public int state;
    public int number;
    public int age;
    public int length;
    public int kilo;
    public string country;
    public List<TacticPos> playPos = new List<TacticPos>();
    public MainPos mainPos;
    public Foots foot;
    public string name;
    public int quality;
    public int qualityTech;
    public int qualitySpeed;
    private string _shortName = string.Empty;
    private string _surname = string.Empty;
    private Texture _flag;
    private Texture _photo;

    public Texture flag
    {
        get
        {
            // The texture is loaded once from the path built from the country code and then
            // cached. A null result is loaded again on the next read.
            if (_flag != null)
                return _flag;

            _flag = DataFile.LoadResTexture("flags/" + country);
            return _flag;
        }
    }

    public Texture photo
    {
        get
        {
            if (_photo != null)
                return _photo;

            // The path uses head and the skin enum's integer value, so head 3 with skin value 1
            // gives "photos/h3_1".
            _photo = DataFile.LoadResTexture("photos/h" + head + "_" + (int)skin);
            return _photo;
        }

    }

    public string PlayPositions
    {
        get
        {
            string result = string.Empty;

            // Fake entries are skipped and the rest are joined with ", ". Trimming then removes
            // the trailing space and comma, so positions A and B give "A, B" and an empty list
            // gives an empty string.
            foreach (TacticPos pos in playPos)
            {
                if (pos == TacticPos.Fake) continue;
                result += pos.ToString() + ", ";
            }

            return result.Trim().Trim(new char[] { ',' });
        }
    }

    public string mainPosName
    {
        get
        {
            // Every value other than D, M and F maps to "Goalkeeper", including any value not
            // listed.
            switch (mainPos)
            {
                case MainPos.D: return "Defender";
                case MainPos.M: return "Mildfielder";
                case MainPos.F: return "Forwarder";
                default: return "Goalkeeper";
            }
        }
    }

    public string shortName
    {
        get
        {
            if (_shortName != string.Empty)
                return _shortName;

            // Keeps the initial of the first word plus up to two following words. "Ab Cd" becomes
            // "A. Cd", "Ab Cd Ef" becomes "A. Cd Ef", and words after the third are dropped. A
            // single word is used as it is.
            string[] names = name.Trim().Split(' ');

            if (names.Length < 2)
                _shortName = names[0];
            else if (names.Length == 2)
                _shortName = names[0][0] + ". " + names[1];
            else if (names.Length > 2)
                _shortName = names[0][0] + ". " + names[1] + " " + names[2];

            return _shortName;

        }
    }

    public string surname
    {
        get
        {
            if (_surname != string.Empty)
                return _surname;

            // The last space-separated word of the trimmed name, cached after the first read like
            // shortName.
            string[] names = name.Trim().Split(' ');

            _surname = names[names.Length - 1];
            return _surname;
        }
    }

    /// <summary>
    /// The number comes first, so number 9 with the default separator gives "9 " followed by the
    /// full name. The two methods below follow the same pattern with shortName and surname.
    /// </summary>
    public string numName(string separator = " ")
    {
        return number + separator + name;
    }

    public string numShortName(string separator = " ")
    {
        return number + separator + shortName;
    }

    public string numSurname(string separator = " ")
    {
        return number + separator + surname;
    }

    public Color GetSkinColor()
    {
        // Skin values not listed here fall back to black. GetHairColor below does the same for
        // hair.
        switch (skin)
        {
            case SkinColor.white: return Trans.MakeColor(255, 192, 141, 255);
            case SkinColor.dark: return Trans.MakeColor(156, 109, 84, 255);
            case SkinColor.black: return Trans.MakeColor(77, 51, 38, 255);
            default: return Color.black;
        }
    }

    public Color GetHairColor()
    {
        switch (hair)
        {
            case HairColor.black: return Trans.MakeColor(110, 110, 110, 255);
            case HairColor.Brown: return Trans.MakeColor(208, 137, 47, 255);
            case HairColor.light: return Trans.MakeColor(169, 161, 119, 255);
            case HairColor.white: return Trans.MakeColor(205, 205, 205, 255);
            case HairColor.yellow: return Trans.MakeColor(255, 204, 69, 255);
            default: return Color.black;
        }
    }
}

    /// <summary>
    /// Oyuncunun fiziksel özellikleri.
    /// </summary>
public class PhysicalData
{
    public int speed;
    public int acceleration;
    public int agility;
    public int balance;
    public int jumping;
    public int stamina;
    public int fitness;
    public int condition;
}

    /// <summary>
    /// Oyuncunun teknik özellikleri.
    /// </summary>
public class TechnicalData
{
    public int ballControl;
    public int ballSteal;
    public int dribbling;
    public int tricking;

    public int finishing;
    public int shot;
    public int pass;

    public int gkRate;

    public int penalty;
    public int freekick;
}

    /// <summary>
    /// Oyuncunun mental özellikleri.
    /// </summary>
public class MentalData
{
    public int morale;
    public int feel;
    public int aggressive;
}

    /// <summary>
    ///  Oyuncunun maçlardaki istatistikleri.
    /// </summary>
public class StatisticsData
{
    public int matchCount;
    public int goal;
    public int assist;
    public int cardState;
    public int disabilityState;
    public int ycard;
    public int rcard;
}

    /// <summary>
    /// Oyuncular için üye sınıfları barındıran data grubu.
    /// </summary>
public class PlayerData
{
    /// <summary>
    /// Each group is created once in the constructor and exposed only through getters. The
    /// references never change, but the fields inside each group stay writable.
    /// </summary>
    private PersonalData _per;
    public PersonalData per { get { return _per; } }

    private PhysicalData _phys;
    public PhysicalData phys { get { return _phys; } }

    private TechnicalData _tech;
    public TechnicalData tech { get { return _tech; } }

    private MentalData _mental;
    public MentalData mental { get { return _mental; } }

    private StatisticsData _stats;
    public StatisticsData stats { get { return _stats; } }


    public PlayerData()
    {
        _per = new PersonalData();
        _phys = new PhysicalData();
        _tech = new TechnicalData();
        _mental = new MentalData();
        _stats = new StatisticsData();
    }
}
