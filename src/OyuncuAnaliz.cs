/*
 * The player analysis screen for the user's team. UpdateData is the entry point: it rebuilds the
 * stats grid and the pitch markers, selects the first row and switches to the score view. Three
 * view buttons switch between score markers, shot and goal position markers, and run point clouds
 * for the selected player. Toggles filter each view. Lines and point textures are painted in the
 * canvas AfterDraw callback, which reads the flags and point lists that the buttons and
 * BuildPoints set.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public class OyuncuAnaliz : BaseGUIMenu
{
    public static OyuncuAnaliz current = null;

    public GridController grid_players;
    public GridController grid1_info;
    public GridController grid2_info;
    public BitGroup markerArea;
    public PlayerPositionMarker player;
    public UnityEngine.Object playerScoreMarkerPreff;
    public UnityEngine.Object playerPositionMarkerPreff;
    public Texture posIcon;
    public Texture dribbleBrush;
    public Texture defenceBrush;
    public Texture offenceBrush;

    private BitToggle _tgl_goller;
    private BitToggle _tgl_sutlar;
    private BitToggle _tgl_topla;
    private BitToggle _tgl_ofansif;
    private BitToggle _tgl_defansif;
    /// <summary>
    /// _positionPoints holds each position marker's coord in the same order as _positionMarkers and
    /// is used for hover lookup. ClearMarkers empties all three lists together.
    /// </summary>
    private List<PlayerScoreMarker> _scoreMarkers;
    private List<PlayerPositionMarker> _positionMarkers;
    private List<Vector2> _positionPoints;
    private GridRow _selRow;
    private BasePlayer _selPlayer;
    /// <summary>
    /// The view button currently showing its active image, restored to normal when another view is
    /// chosen.
    /// </summary>
    private BitControl _activeBtn;
    /// <summary>
    /// When both flags are set, AreaAfterDraw draws only the position lines, because run points sit
    /// in its else branch.
    /// </summary>
    private bool _drawRunPoints = false;
    private bool _drawPositionLines = false;
    private Color _lineColor = Trans.MakeColor(195, 195, 195, 255);

    /// <summary>
    /// Run points in editor coordinates for group 1 and group 2 as passed to GetPoints, rebuilt by
    /// BuildPoints for each newly selected player.
    /// </summary>
    private List<Vector2> dribblePoints1;
    private List<Vector2> defencePoints1;
    private List<Vector2> offencePoints1;

    private List<Vector2> dribblePoints2;
    private List<Vector2> defencePoints2;
    private List<Vector2> offencePoints2;

    protected override void OnAwake()
    {
        current = this;
        control.Visible = true;

        // Assigned rather than added, so these replace any earlier grid callbacks.
        grid_players.NewRowAdded = NewRowAdded;
        grid_players.RowMouseClick = Row_MouseClick;
        AddClick("btn_puan", Puan_MouseClick);
        AddClick("btn_pozisyon", Pozisyon_MouseClick);
        AddClick("btn_kosu", Kosu_MouseClick);

        markerArea.MouseMove += Area_MouseMove;
        // The canvas inside the marker area calls AreaAfterDraw after it draws, so lines and
        // points appear above it.
        Gui.GetControl(markerArea, "canvas").AfterDraw = AreaAfterDraw;

        _tgl_goller = GetControl("tgl_goller") as BitToggle;
        _tgl_sutlar = GetControl("tgl_sutlar") as BitToggle;
        // Only the goal and shot toggles refresh marker visibility at once. The three run-point
        // toggles are read on every draw.
        _tgl_goller.ValueChanged += PositionToggle_ValueChanged;
        _tgl_sutlar.ValueChanged += PositionToggle_ValueChanged;

        _tgl_topla = GetControl("tgl_topla") as BitToggle;
        _tgl_ofansif = GetControl("tgl_ofansif") as BitToggle;
        _tgl_defansif = GetControl("tgl_defansif") as BitToggle;

        _positionPoints = new List<Vector2>();
        _scoreMarkers = new List<PlayerScoreMarker>();
        _positionMarkers = new List<PlayerPositionMarker>();

        dribblePoints1 = new List<Vector2>();
        defencePoints1 = new List<Vector2>();
        offencePoints1 = new List<Vector2>();

        dribblePoints2 = new List<Vector2>();
        defencePoints2 = new List<Vector2>();
        offencePoints2 = new List<Vector2>();
    }

    public void UpdateData()
    {
        LoadPlayerStats();
        GetControl("takim_logo").Image = Game.myTeam.data.logo;
        GetControl("takim_ad").Text = Game.myTeam.data.ad.ToUpper();
        // Reset so ShowPlayerStat does not skip the first row when that same player was shown
        // before.
        _selPlayer = null;
        // Needs at least one row. Friends are added first, so row 0 is the first on-field player
        // if there is one.
        Row_MouseClick(grid_players.rows[0], null);
        // Every refresh opens on the score view.
        Puan_MouseClick(GetControl("btn_puan"), null);

        (GetControl("TabbedPane1") as BitTabbedPane2).SelectedTabIndex = 0;

        Debug.Log("OyuncuIst.OnUpdateData");
    }

    private void Area_MouseMove(object sender, Vector2 mousePos)
    {
        // arr[0] is compared with each marker's coord. A label shows only for a marker at that
        // point that is also within 30 units of the mouse, and markers sharing that coord all
        // show. With no markers the loop never reads arr[0].
        Vector2[] arr = Geom.SortPoints(_positionPoints.ToArray(), mousePos);

        foreach (PlayerPositionMarker m in _positionMarkers)
        {
            m.playerName.Visible = m.coord == arr[0] && Vector2.Distance(m.coord, mousePos) < 30.0f;
            m.minutes.Visible = m.playerName.Visible;
        }
    }

    private void ClearMarkers()
    {
        // Marker objects are destroyed, not only removed from the lists, so repeated UpdateData
        // calls do not stack markers on the area.
        foreach (PlayerScoreMarker m in _scoreMarkers)
            Destroy(m.gameObject);

        foreach (PlayerPositionMarker m in _positionMarkers)
            Destroy(m.gameObject);

        _scoreMarkers.Clear();
        _positionMarkers.Clear();
        _positionPoints.Clear();
    }

    private void ShowScoreMarkers(bool value)
    {
        foreach (PlayerScoreMarker m in _scoreMarkers)
            m.visible = value;
    }

    private void ShowPositionMarkers(bool value)
    {
        foreach (PlayerPositionMarker m in _positionMarkers)
            m.visible = value;

        _drawPositionLines = value;
    }

    public void StartMarkersAnim()
    {
        // Starts every score marker moving with the value 200.
        foreach (PlayerScoreMarker m in _scoreMarkers)
            m.StartMoving(200);
    }

    private void LoadPlayerStats()
    {
        // Clears before rebuilding, so the lists hold only markers for the current data.
        ClearMarkers();

        DataTable data = new DataTable();
        // On-field players get a row and a score marker at their tactical point. Substituted-out
        // players, added after them, get only a row.
        foreach (BasePlayer p in Game.myTeam.friends)
        {
            // The score is computed first so ShowPlayerStat can read score and scoreAsText later.
            p.stats.CalcScore();
            data.AddRow(MakeStatsRow(p));

            GameObject go = (GameObject)Instantiate(playerScoreMarkerPreff);
            PlayerScoreMarker marker = go.GetComponent<PlayerScoreMarker>();
            _scoreMarkers.Add(marker);
            markerArea.AddControl(marker.control);
            marker.Initialize(p, p.info.GetTacticalPoint(), false);
        }

        foreach (BasePlayer p in Game.myTeam.exitPlayers)
        {
            p.stats.CalcScore();
            data.AddRow(MakeStatsRow(p));
        }

        grid_players.BindTable(data);

        // One position marker is made per shot entry and per goal entry, with labels hidden until
        // hover. Each coord is appended to _positionPoints in step with the marker list.
        foreach (BasePlayer p in Game.myTeam.stats.shot_players)
        {
            foreach (PositionInfo pos in p.stats.shots)
            {
                GameObject go = (GameObject)Instantiate(playerPositionMarkerPreff);
                PlayerPositionMarker marker = go.GetComponent<PlayerPositionMarker>();
                marker.minutes.Visible = false;
                marker.playerName.Visible = false;

                markerArea.AddControl(marker.control);
                marker.Initialize(p.data.per.shortName, pos, PositionType.shot);
                _positionMarkers.Add(marker);
                _positionPoints.Add(marker.coord);
            }
        }

        foreach (BasePlayer p in Game.myTeam.stats.goal_players)
        {
            foreach (PositionInfo pos in p.stats.goals)
            {
                GameObject go = (GameObject)Instantiate(playerPositionMarkerPreff);
                PlayerPositionMarker marker = go.GetComponent<PlayerPositionMarker>();
                marker.minutes.Visible = false;
                marker.playerName.Visible = false;

                markerArea.AddControl(marker.control);
                marker.Initialize(p.data.per.shortName, pos, PositionType.goal);
                _positionMarkers.Add(marker);
                _positionPoints.Add(marker.coord);
            }
        }
    }

    private void PositionToggle_ValueChanged(object sender, ValueChangedEventArgs e)
    {
        UpdatePositionMarkerShows();
    }

    private void UpdatePositionMarkerShows()
    {
        // Markers of any type other than goal or shot keep their current visibility.
        foreach (PlayerPositionMarker m in _positionMarkers)
        {
            if (m.positionType == PositionType.goal)
                m.visible = _tgl_goller.Value;
            else if (m.positionType == PositionType.shot)
                m.visible = _tgl_sutlar.Value;
        }
    }

    private Dictionary<string, object> MakeStatsRow(BasePlayer p)
    {
        // "object" carries the player itself, which NewRowAdded and Row_MouseClick read back as
        // row.data. "in" and "out" are true when the matching minute is above zero.
        Dictionary<string, object> row = new Dictionary<string, object>()
            {
                {"object", p},
                {"in", p.stats.inMinute > 0},
                {"out", p.stats.outMinute > 0},
                {"adi", p.data.per.shortName},
                {"asist", p.stats.assist},
                {"top_calma", p.stats.ballSteal},
                {"top_kaybi", p.stats.ballLose},
                {"faul", p.stats.foul},
                {"mevki", p.tactic.position},
                {"mevki_renk", TacticsEditor.GetPosColor(p.tactic.position)}
            };

        return row;
    }

    private void NewRowAdded(object sender, GridRow row)
    {
        BasePlayer p = row.data as BasePlayer;

        // Up to three goal icons. For example 2 goals shows gol1 and gol2, and any count above 2
        // shows all three.
        row["gol1"].Visible = p.stats.goal > 0;
        row["gol2"].Visible = p.stats.goal > 1;
        row["gol3"].Visible = p.stats.goal > 2;

        // yellowToRed shows both the yellow and red card icons.
        row["s_kart"].Visible = p.stats.card == CardState.yellow || p.stats.card == CardState.yellowToRed;
        row["k_kart"].Visible = p.stats.card == CardState.red || p.stats.card == CardState.yellowToRed;
        row["sakatlik"].Visible = p.stats.disability != DisabilityState.none;

        row["sut"].Text = p.stats.shot + " / " + p.stats.validShot;
        row["pas"].Text = p.stats.pass + " / " + p.stats.validPass;

        // Any control whose text is exactly "0" is shown as "-"; texts such as "0 / 0" stay as
        // they are.
        BitControl[] arr = row.GetControls();
        foreach (BitControl c in arr)
            if (c.Text == "0")
                c.Text = "-";
    }

    private void Row_MouseClick(object sender, MouseEventArgs e)
    {
        GridRow row = sender as GridRow;
        BasePlayer p = row.data as BasePlayer;

        // The previous row gets the grid's normal color back before the new row is highlighted.
        if (_selRow != null)
            _selRow.control.SetColor(grid_players.rowColor);

        _selRow = row;
        _selRow.control.SetColor(Trans.MakeColor(255, 240, 195, 140));

        ShowPlayerStat(p);
    }

    private void ShowPlayerStat(BasePlayer p)
    {
        // Clicking the already selected player rebuilds nothing.
        if (_selPlayer == p)
            return;

        _selPlayer = p;
        BuildPoints(_selPlayer);

        GetControl("sel_skor").Text = p.stats.scoreAsText;
        // Star width is 30 * score / 10, so a score of 7 gives 21. Below a score of 5 the check
        // after the name clamps it to 15.
        GetControl("sel_star").Size = new Size(30.0f * p.stats.score / 10.0f, 30.0f);
        GetControl("sel_ad").Text = p.data.per.numName("   ") + "   -   " + p.data.per.mainPosName;
        
        if (GetControl("sel_star").Size.Width < 15)
            GetControl("sel_star").Size = new Size(15, 30);

        // Grid1
        DataTable data = new DataTable();

        int shotRate = 0;
        int passRate = 0;
        // Integer percentages: 3 valid of 7 shots gives 300 / 7 = 42. Zero attempts leave the rate
        // at 0 instead of dividing by zero.
        if (p.stats.shot > 0)
            shotRate = 100 * p.stats.validShot / p.stats.shot;
        if (p.stats.pass > 0)
            passRate = 100 * p.stats.validPass / p.stats.pass;

        data.AddKeyRow("Şut Yüzdesi", "%" + shotRate);
        data.AddKeyRow("Pas Yüzdesi", "%" + passRate);
        data.AddKeyRow("Kurtarış", p.stats.keepShot);

        grid1_info.BindTable(data);

        // Grid2
        DataTable data2 = new DataTable();

        // These two rows always show the same fixed text whatever the player's stats.
        data2.AddKeyRow("Ceza", "Yok");
        data2.AddKeyRow("Sakatlık", "Yok");
        data2.AddKeyRow("Topla Oynama", p.analysis.GetDribbleTime() + " Sn");
        data2.AddKeyRow("Koşu Mesafesi", p.analysis.GetRunDistance() + " M");

        grid2_info.BindTable(data2);
    }

    private void SetActiveBtn(object sender)
    {
        // sender must be a BitControl; UpdateData passes the btn_puan control directly.
        if (_activeBtn != null)
            _activeBtn.Image = _activeBtn.normalImage;

        _activeBtn = sender as BitControl;
        _activeBtn.Image = _activeBtn.activeImage;
    }

    private void Puan_MouseClick(object sender, MouseEventArgs e)
    {
        // Score view: only score markers are shown, with no lines, run points or player marker.
        SetActiveBtn(sender);
        ShowScoreMarkers(true);
        ShowPositionMarkers(false);

        _drawRunPoints = false;
        player.visible = false;
    }

    private void Pozisyon_MouseClick(object sender, MouseEventArgs e)
    {
        SetActiveBtn(sender);
        ShowScoreMarkers(false);
        ShowPositionMarkers(true);
        // Runs after ShowPositionMarkers(true) so the goal and shot toggles override the blanket
        // show.
        UpdatePositionMarkerShows();

        _drawRunPoints = false;
        player.visible = false;
    }

    private void Kosu_MouseClick(object sender, MouseEventArgs e)
    {
        SetActiveBtn(sender);
        ShowScoreMarkers(false);
        ShowPositionMarkers(false);

        // Run view: markers are hidden and only the selected player's marker and run points are
        // drawn.
        _drawRunPoints = true;
        player.visible = true;
    }

    private void AreaAfterDraw(Matrix4x4 matrix)
    {
        if (_drawPositionLines)
        {
            foreach (PlayerPositionMarker m in _positionMarkers)
            {
                // For each visible goal marker, a line runs from passPoint to coord and an 8x8
                // icon is centered on passPoint.
                if (m.visible && m.positionType == PositionType.goal)
                {
                    Drawing.DrawLine(m.passPoint, m.coord, _lineColor);
                    Graphics.DrawTexture(new Rect(m.passPoint.x - 4, m.passPoint.y - 4, 8, 8), posIcon);
                }
            }
        }
        else if (_drawRunPoints)
        {
            // Each loop draws entries from index 1 onward as 14x14 textures centered on the point,
            // so the first point of each list is not drawn. Lists with fewer than two points draw
            // nothing.
            if (_tgl_defansif.Value)
            {
                for (int i = 0; i < defencePoints1.Count - 1; i++)
                {
                    Vector2 p = defencePoints1[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), defenceBrush);
                }
                for (int i = 0; i < defencePoints2.Count - 1; i++)
                {
                    Vector2 p = defencePoints2[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), defenceBrush);
                }
            }

            if (_tgl_ofansif.Value)
            {
                for (int i = 0; i < offencePoints1.Count - 1; i++)
                {
                    Vector2 p = offencePoints1[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), offenceBrush);
                }
                for (int i = 0; i < offencePoints2.Count - 1; i++)
                {
                    Vector2 p = offencePoints2[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), offenceBrush);
                }
            }

            if (_tgl_topla.Value)
            {
                for (int i = 0; i < dribblePoints1.Count - 1; i++)
                {
                    Vector2 p = dribblePoints1[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), dribbleBrush);
                }
                for (int i = 0; i < dribblePoints2.Count - 1; i++)
                {
                    Vector2 p = dribblePoints2[i + 1];
                    Graphics.DrawTexture(new Rect(p.x - 7, p.y - 7, 14, 14), dribbleBrush);
                }
            }
        }
    }

    private void BuildPoints(BasePlayer p)
    {
        dribblePoints1.Clear();
        defencePoints1.Clear();
        offencePoints1.Clear();

        dribblePoints2.Clear();
        defencePoints2.Clear();
        offencePoints2.Clear();

        // Places the single player marker at the selected player's editor coordinate.
        player.coord = p.tactic.editorCoord;
        player.playerName.Text = p.data.per.shortName;

        // Dribble
        List<Vector2> arr = p.analysis.GetPoints(PointState.dribble, 1);
        foreach (Vector2 v in arr)
        {
            dribblePoints1.Add(TacticsEditor.WorldToEditorPos(v));
        }

        // Defence
        arr.Clear();
        arr = p.analysis.GetPoints(PointState.defence, 1);
        foreach (Vector2 v in arr)
        {
            defencePoints1.Add(TacticsEditor.WorldToEditorPos(v));
        }

        // Offence
        arr.Clear();
        arr = p.analysis.GetPoints(PointState.offence, 1);
        foreach (Vector2 v in arr)
        {
            offencePoints1.Add(TacticsEditor.WorldToEditorPos(v));
        }

        // Dribble
        arr.Clear();
        arr = p.analysis.GetPoints(PointState.dribble, 2);
        foreach (Vector2 v in arr)
        {
            dribblePoints2.Add(TacticsEditor.WorldToEditorPos(v));
        }

        // Defence
        arr.Clear();
        arr = p.analysis.GetPoints(PointState.defence, 2);
        foreach (Vector2 v in arr)
        {
            defencePoints2.Add(TacticsEditor.WorldToEditorPos(v));
        }

        // Offence
        arr.Clear();
        arr = p.analysis.GetPoints(PointState.offence, 2);
        foreach (Vector2 v in arr)
        {
            offencePoints2.Add(TacticsEditor.WorldToEditorPos(v));
        }
    }
}
