/*
 * The squad list. UpdateData builds one row dictionary per player in User.players and binds the
 * table to the grid. NewRowAdded shows zero-like cell texts as "-", and a row click stores that
 * row's player in _selPlayer.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class OyuncuIst : BaseGUIMenu
{
    public static OyuncuIst current = null;
    public GridController grid;

    /// <summary>
    /// Set only by row clicks and not read elsewhere in this class.
    /// </summary>
    private Player _selPlayer;

    protected override void OnAwake()
    {
        current = this;
        grid.NewRowAdded = NewRowAdded;
        grid.RowMouseClick = Row_MouseClick;
    }

    public void UpdateData()
    {
        DataTable data = new DataTable();
        foreach (Player p in User.players)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();

            row["object"] = p;
            // The position column takes its color from the same TacticsEditor lookup the analysis
            // screen uses.
            row["mevki_icon"] = TacticsEditor.GetPosColor(p.data.per.mainPos);
            row["mevki"] = p.data.per.mainPosName;
            row["num"] = p.data.per.number;
            row["adi"] = p.data.per.name;
            row["uyruk_icon"] = Country.GetFlag(p.data.per.country);
            row["uyruk"] = "(" + p.data.per.country.ToUpper() + ")";
            row["yas"] = p.data.per.age;
            row["mac_sayisi"] = p.data.stats.matchCount;
            row["gol"] = "(" + p.data.stats.goal + ")";
            row["gol_icon"] = p.data.stats.goal > 0;
            row["asist"] = p.data.stats.assist;
            row["k_kart"] = p.data.stats.rcard;
            row["s_kart"] = p.data.stats.ycard;

            // cardState 4 means a one-match ban shown in yellow. Above 4, cardState - 4 gives the
            // match count in red, so 6 gives "(2 Maç)". Below 4 there is no ban.
            if (p.data.stats.cardState == 4)
            {
                row["ceza"] = "(1 Maç)";
                row["ceza_icon"] = UnityEngine.Color.yellow;
            }
            else if (p.data.stats.cardState > 4)
            {
                int matchCount = p.data.stats.cardState - 4;
                row["ceza"] = "(" + matchCount + " Maç)";
                row["ceza_icon"] = UnityEngine.Color.red;
            }
            else
            {
                row["ceza"] = 0;
                row["ceza_icon"] = false;
            }

            // disabilityState is used directly as the week count, so 3 gives "(3 Hafta)".
            // sakatlik_icon is set only when there is no injury.
            if (p.data.stats.disabilityState > 0)
            {
                int weekCount = p.data.stats.disabilityState;
                row["sakatlik"] = "(" + weekCount + " Hafta)";
            }
            else
            {
                row["sakatlik"] = 0;
                row["sakatlik_icon"] = false;
            }

            data.rows.Add(row);
        }

        grid.BindTable(data);
    }

    private void Row_MouseClick(object sender, MouseEventArgs e)
    {
        GridRow row = sender as GridRow;
        _selPlayer = row.data as Player;
    }

    private void NewRowAdded(object sender, GridRow row)
    {
        BitControl[] arr = row.GetControls();
        // Covers plain zeros and the bracketed goal text, so no goals, "(0)", shows as "-".
        foreach (BitControl c in arr)
            if (c.Text == "0" || c.Text == "(0)")
                c.Text = "-";
    }
}
