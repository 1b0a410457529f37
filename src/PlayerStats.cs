/*
 * Keeps one player's per-match counters and goal and shot position lists, and rates the player
 * from them. The constructor creates the lists before calling ClearStats, which clears them.
 * CalcScore reads the counters at the moment it runs and writes the score field that scoreAsText
 * formats.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gol ve şut olan yerlerin konumlarını tutan class.
/// </summary>
public class PositionInfo
{
    public int minute;
    public string info;
    public Vector2 passPoint;
    public Vector2 shotPoint;
    public Vector2 targetPoint;
}
/// <summary>
/// Oyuncunun maç içi istatistiklerini tutar.
/// </summary>
public class PlayerStats
{
    private BasePlayer _player;
    public List<PositionInfo> goals;
    public List<PositionInfo> shots;

    public float score;
    public int goal;
    public int shot;
    public int validShot;
    public int keepShot;
    public int edibleGoal;
    public int assist;
    public int pass;
    public int validPass;
    public int ballSteal;
    public int ballLose;
    public int foul;
    public int offside;
    public CardState card;
    public int cardMinute;
    public int outMinute;
    public int inMinute;
    public DisabilityState disability;
    public bool isMatchOfMan;

    public BasePlayer player { get { return _player; } }

    public PlayerStats(BasePlayer Player)
    {
        _player = Player;
        goals = new List<PositionInfo>();
        shots = new List<PositionInfo>();
        ClearStats();
    }

    /// <summary>
    /// İstatistikleri sıfırlar.
    /// </summary>
    public void ClearStats()
    {
        goal = 0;
        shot = 0;
        validShot = 0;
        keepShot = 0;
        edibleGoal = 0;
        assist = 0;
        pass = 0;
        validPass = 0;
        ballSteal = 0;
        ballLose = 0;
        foul = 0;
        offside = 0;
        score = 0;
        cardMinute = 0;
        outMinute = 0;
        inMinute = 0;
        isMatchOfMan = false;
        
        card = CardState.none;
        disability = DisabilityState.none;

        // The lists are cleared rather than replaced, so code holding the same list objects sees
        // them emptied.
        goals.Clear();
        shots.Clear();
    }

    /// <summary>
    /// Hold ettiği oynadığı pozisyona göre player score hesaplar.
    /// </summary>
    public void CalcScore()
    {
        // This local score shadows the field; only the last line writes this.score.
        float score = 2.0f;

        // Positions are checked in order: goalkeeper, then defender or DMC, then midfielder or
        // forward. A player matching none keeps only the base 2 minus the penalties.
        if (_player.isMainPos(MainPos.G))
        {
            score += goal * 2.0f;
            score += assist * 1.2f;
            score += validShot * 0.8f;
            score += validPass * 0.5f;
            score += ballSteal * 0.8f;
            score += keepShot * 0.8f;
        }
        else if (_player.isMainPos(MainPos.D) || _player.isTacticPos(TacticPos.DMC))
        {
            score += goal * 2.0f;
            score += assist * 1.2f;
            score += validShot * 0.8f;
            score += validPass * 0.4f;
            score += ballSteal * 0.6f;
            score += keepShot * 0.8f;
        }
        else if (_player.isMainPos(MainPos.M) || _player.isMainPos(MainPos.F))
        {
            score += goal * 2.5f;
            score += assist * 1.2f;
            score += validShot * 0.8f;
            score += validPass * 0.2f;
            score += ballSteal * 0.3f;
            score += keepShot * 0.8f;
        }

        // Example for a forward with 1 goal, 2 valid shots, 10 passes of which 8 are valid, and 1
        // ball loss: 2 + 2.5 + 1.6 + 1.6 = 7.7, then minus 0.3 and minus 0.4 gives 7.0.
        score -= edibleGoal * 0.4f;
        score -= ballLose * 0.3f;
        score -= (pass - validPass) * 0.2f;

        this.score = Geom.ApplyLimit(score, 2.0f, 10);
    }

    /// <summary>
    /// Score değerini iki basamağa yuvarlanmış metin olarak geri döndürür.
    /// </summary>
    public string scoreAsText
    {
        get
        {
            // The value is rounded to two places and any decimal comma from the current culture
            // becomes a dot. Whole numbers get ".0", so 7 gives "7.0" and 6.456 gives "6.46".
            double rounded = System.Math.Round(score, 2);
            string res = rounded.ToString().Replace(',', '.');

            if (res.IndexOf('.') < 0)
                res += ".0";

            return res;
        }
    }

}
