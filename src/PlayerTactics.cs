using UnityEngine;

/// <summary>
/// Bu sınıf her bir taktik pozisyonunu tanımlar, editordaki taktik pozisyonları ile takım üzerindeki oyuncu takıtiklerini eşleştirir.
/// </summary>
public class PlayerTactics
{
    private Vector2 _coord; // Field Coord Target (TeamMan.ApplyTactics() sonrası verilir).
    public float syncTime; // 0: olunca sync pozisyonda, 1 sync.
    public MainPos mainPosition;

    public TacticPos position; // Taktik id (GK,SR,SL,DMR..)
    public int areaLevel; // 1: defans, 2: defans sonu, 3: orta saha, 4: ofans sonu 5: ofans veya bir takım oyuncuları için geçerli numbericin {0..5} aralığında bulunur.
    public int circleIndex; // Circle Arc değeri
    public Wings wing; // Koşu için takip edilecek kanat
    public Wings circleSide; // Ark yönü
    public Vector2 editorCoord; // Editördeki yerleşim koordinatı.
    public Vector2 syncCoord; // Sync pozisyonu koordinat değeri.
    public Vector2 goPoint;

    public Vector2 dutyPoint; // Top bizde değilken takip edilecek görev noktası (takip edilecek oyuncu, direk durma noktası vs.)
    public SysDutys sysDuty; // Top bizde değilken dutyPoint değerine ulaşana kadar dikkate alınacak taktiksel yaklaşım {Marking: markaj, Coverage: Kovajlama }
    public Dutys duty; // dutyPoint değerine ulaşıldığında top bizde değilken sahip olunan görevi temsil eder. (Top çalma, pres, tut vs.)(dutyPoint noktasına mesafeye göre koşar)
    public BasePlayer targetPlayer; // Hedeflenen oyuncu

    public Foots shotFoot;

    public Vector2 coord
    {
        get { return _coord; }
    }

    public void SetCoord(Vector2 value)
    {
        _coord = value;
    }

    public void RotateCoord(float angle, Vector2 axis)
    {
        Geom.RotatePoint(ref _coord, axis, angle);
    }

    public void ResetSync()
    {
        syncTime = 0;
    }
}
