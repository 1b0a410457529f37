using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// Oyun sonlarında maç özeti kısmında üst takım ve alt takımların şutlarının tamamını barındıran class.
/// </summary>
public class PositionIndicatorController : MonoBehaviour
{
    public static PositionIndicatorController current;
    public Object eventIconPref;

    private BitControl _control;
    private BitGroup _panel;
    private BitControl _timeLine;
    private BitControl _selected;
    private BitControl _posName;
    private BitControl _hintText;
    private List<EventIconHandler> _handlers; // Olayları tutuyor.
    private EventIconHandler _lastHandler;
    private EventIconHandler _pickedHander;

    public BitControl control { get { return _control; } }

    // Monobehaviour
    private void Awake()
    {
        current = this;
        _handlers = new List<EventIconHandler>();
        _control = GetComponent<BitControl>();
        _control.Visible = false;
        _panel = Gui.GetControl(_control, "panel") as BitGroup;
        _timeLine = Gui.GetControl(_panel, "timeLine");
        _selected = Gui.GetControl(_panel, "selected");
        _posName = Gui.GetControl(_control, "pos_name");
        _hintText = Gui.GetControl(_control, "hintText");
        _hintText.Visible = false;
    }

    /// <summary>
    /// Maç özetlerinde gelen şut ve goller için icon(şut yeri) oluşturan fonksiyon.
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private EventIconHandler CreateEventIcon(EventInfo e)
    {
        GameObject newIcon = (GameObject)Object.Instantiate(eventIconPref);
        EventIconHandler handler = newIcon.GetComponent<EventIconHandler>();
        _panel.AddControl(handler.control);

        int minute = e.minute;
        if (minute > 90)
        {
            minute = 90;
        }
        else if (minute < 1)
        {
            minute = 1;
        }

        int x = minute*8 - 4;

        handler.control.Location = new Bitverse.Unity.Gui.Point(x, 20);
        handler.info = e;
        handler.OnMouseClick = IconMouseClick;
        handler.OnMouseEnter = IconMouseEnter;
        handler.OnMouseExit = IconMouseExit;

        return handler;
    }

    /// <summary>
    /// Zaman çizelgesindeki tüm olay iconlarını siler.
    /// </summary>
    public void Reset()
    {
        foreach (EventIconHandler handler in _handlers)
        {
            try
            {
                Destroy(handler.gameObject);
            }
            catch
            {
                
            }
        }

        _handlers.Clear();
        _lastHandler = null;
    }

    /// <summary>
    /// Şu anki maçın zaman çizelgesini gösterir.
    /// Yani position indicator'da kaçıncı dakikaya geldik nerde duruyoruz bilgisini gösterir.
    /// </summary>
    public void UpdateTimeLine(int minute)
    {
        if (minute > 90)
        {
            minute = 90;
        }

        _timeLine.Size = new Bitverse.Unity.Gui.Size(8 * minute, _timeLine.Size.Height);
    }

    /// <summary>
    /// Position indicator maç özet noktalarını ekler.
    /// </summary>
    /// <param name="e"></param>
    public void OnAddNewEvent(EventInfo e)
    {
        bool create = false;

        string icon = string.Empty;
        string iconText = string.Empty;
        string actionOwnerName = string.Empty;

        switch (e.state)
        {
            case GameState.Goal:
                icon = "ball";
                iconText = "Gol";
                actionOwnerName = e.actionOwner.data.per.shortName;
                break;
            case GameState.Offside:
                icon = "offside";
                iconText = "Ofsayt";
                actionOwnerName = e.affected.data.per.shortName;
                break;
            case GameState.Penalty:
                icon = "PIcon";
                iconText = "Penaltı";
                break;
            case GameState.GoalPosition:
                icon = "GIcon";
                iconText = "Girişim";
                actionOwnerName = e.actionOwner.data.per.shortName;
                break;
            case GameState.FreekickPosition:
                icon = "DIcon";
                iconText = "Duran Top";
                break;
            case GameState.CornerPosition:
                icon = "KIcon";
                iconText = "Köşe Atışı";
                break;
        }

        if (e.minute < 1)
        {
            iconText += " : dk 1 ";
        }
        else
        {
            iconText += " : dk " + e.minute + " ";
        }

        iconText += actionOwnerName;

        if (icon != string.Empty)
        {

            if (_lastHandler != null && _lastHandler.info.minute == e.minute && _lastHandler.info.actionOwner.team == e.actionOwner.team) // aynı dakikada olanlar gruplanacak.
            {

                if (_lastHandler.info.state != GameState.GoalPosition || e.state == GameState.Goal || e.state == GameState.GoalPosition) // 1. girişim varsa haricinde başka olay var ise stack e atma
                {
                    create = true;

                    Destroy(_lastHandler.gameObject);
                    _handlers.Remove(_lastHandler);
                }
            }
            else
            {
                create = true;
            }

            if (create)
            {
                EventIconHandler h = CreateEventIcon(e);
                h.content = iconText;

                if (e.userTeam == Game.rivalTeam)
                {
                    h.ShowUpIcon(icon);
                }
                else
                {
                    h.ShowBotIcon(icon);
                }

                _lastHandler = h;
                _handlers.Add(h);
            }

        }
    }

    /// <summary>
    /// Şut veya gol olayının üzerine tıklayınca olayı seçer ve tekrarını oynatır.
    /// </summary>
    private void IconMouseClick(EventIconHandler handler)
    {
        _pickedHander = handler;
        _selected.Visible = true;
        _selected.Location = new Bitverse.Unity.Gui.Point(handler.control.Location.X + 3, _selected.Location.Y);
        _posName.Text = handler.content + " (" + handler.info.actionOwner.data.per.surname + ")";

        Play(handler.info, 0.03f);
    }

    /// <summary>
    /// Olay iconu üzerine mouse geldiğinde icon yazısını hint text olarak gösterir.
    /// </summary>
    /// <param name="handler"></param>
    private void IconMouseEnter(EventIconHandler handler)
    {
        _hintText.Visible = true;
        _hintText.Text = handler.content;
        _hintText.Location = new Bitverse.Unity.Gui.Point(275 + handler.control.Location.X, _hintText.Location.Y);
    }

    /// <summary>
    /// Şut olayından mouse çıktığı anda Pozisyon indicator da hint text temizlenmesi için yazılan basit fonksiyon.
    /// </summary>
    /// <param name="handler"></param>
    private void IconMouseExit(EventIconHandler handler)
    {
        _hintText.Visible = false;
        _hintText.Text = string.Empty;
    }

    /// <summary>
    /// Olay türüne göre gecikme ve animasyon süresini belirleyip olayın tekrarını başlatır.
    /// </summary>
    /// <param name="e"></param>
    /// <param name="frameRate"></param>
    /// <param name="isShortReplay"></param>
    public void Play(EventInfo e, float frameRate, bool isShortReplay = false)
    {
        float animationTime = 5f;
        float delay = 2f;

        switch (e.state)
        {
            case GameState.Offside:
            case GameState.Penalty:
            case GameState.CornerPosition:
            case GameState.FreekickPosition:
                delay = 1f;
                animationTime = 6f;
                break;
            case GameState.Goal:
            case GameState.GoalPosition:
                delay = 4f;
                animationTime = 6f;
                break;
        }

        if (isShortReplay)
        {
            delay = 2f;
            animationTime = 5f;
        }

        Game.system.recorder.StartReplay(e.eventTime - delay, animationTime, frameRate, e);
    }

    /// <summary>
    /// Her dakika için en fazla bir tane olmak üzere gol ve girişim olaylarını geri döndürür.
    /// </summary>
    public List<EventInfo> GetGoalEvents()
    {
        int minute = -1;
        List<EventInfo> list = new List<EventInfo>();
        foreach (EventIconHandler h in _handlers)
        {
            if (minute != h.info.minute)
            {
                if (h.info.state == GameState.Goal || h.info.state == GameState.GoalPosition)
                {
                    list.Add(h.info);
                    minute = h.info.minute;
                }
            }
        }
        
        return list;
    }
}
