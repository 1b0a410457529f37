/*
 * The in-match top bar. Its settings button pauses the game and opens OyunAyarlarMenu's screen
 * with a fade-in. A replay button, hidden at start, plays the most recent goal. A label fades in
 * to show a gained or lost score. It needs OyunAyarlarMenu.current to be set before the settings
 * button is used.
 */
using Bitverse.Unity.Gui;
using UnityEngine;

public class OyunUstMenu : BaseGUIMenu 
{
    public static OyunUstMenu current = null;
    public FadeControl labelFade;
    public BitButton btn_ayarlar;
    public BitButton btn_tekrar;
    public BitLabel lbl_kazanim;

    protected override void OnAwake()
    {
        current = this;

        btn_ayarlar.MouseClick += new MouseClickEventHandler(btn_ayarlar_click);
        btn_tekrar.MouseClick += new MouseClickEventHandler(btn_tekrar_click);

        // Hidden on wake; nothing in this class shows it again.
        btn_tekrar.Visible = false;
    }

    private void btn_tekrar_click(object sender, MouseEventArgs e)
    {
        // Ignored on a client or once the game has stopped continuing.
        if (Game.IsClientMode() || !Game.system.isGameContinue)
            return;

        var evts = PositionIndicatorController.current.GetGoalEvents();
        // Takes the last entry, Count - 1, as the most recent goal; with no goal events nothing is
        // played.
        if (evts.Count>0)
            PositionIndicatorController.current.Play(evts[evts.Count - 1], 0.025f, true);
    }

    private void btn_ayarlar_click(object sender, MouseEventArgs e)
    {
        // The screen cannot be opened while the game is in the Centre state.
        if (Game.system.state == GameState.Centre)
            return;

        Game.Pause();
        Game.controller.viewer.StopSounds();
        Stage.game.Visible = false;
        Stage.settings.Visible = true;

        UIController.current.SetMobileUIVisibility(false);

        // The panel stays hidden during the fade-in and appears only in the ShowSettingsPanel
        // callback.
        OyunAyarlarMenu.current.panel.Visible = false;
        OyunAyarlarMenu.current.fade.In(ShowSettingsPanel);

        mypause();
    }

    private void ShowSettingsPanel()
    {
        // Restores the mouse input that the settings screen's buttons turned off. The tactics and
        // positions buttons are enabled only while the game continues.
        OyunAyarlarMenu.current.panel.Visible = true;
        OyunAyarlarMenu.current.window.MouseEnabled = true;
        OyunAyarlarMenu.current.btn_taktik.Enabled = Game.system.isGameContinue;
        OyunAyarlarMenu.current.btn_pozisyonlar.Enabled = Game.system.isGameContinue;
    }

    public void UpdateGainScore(int value)
    {
        // Positive values get a plus sign and green; zero and negatives are red. For example 5
        // gives "+5P", -3 gives "-3P" and 0 gives "0P".
        if (value > 0) 
        {
            lbl_kazanim.Text = "+" + value + "P";
            lbl_kazanim.Color = Color.green;
        }
        else 
        {
            lbl_kazanim.Text = value + "P";
            lbl_kazanim.Color = Color.red;
        }

        labelFade.In(null);
    }

    /// <summary>
    /// Calls a static Java method by name through AndroidJavaClass. The using declaration disposes
    /// the class object when the method ends, and this runs every time the settings screen opens.
    /// </summary>
    public void mypause()
    {
        using AndroidJavaClass javaClass = new AndroidJavaClass("com.football.worldcup.Russian");
        javaClass.CallStatic("rusInter");
    }
}
