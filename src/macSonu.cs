/*
 * Runs the break and end-of-match screen. OnShow pauses a non-client game, hides the in-game
 * menus, labels the screen from Game.system.state and refreshes MacIst and OyuncuAnaliz. The next
 * button then starts the following period or returns to the menu scene, and the summary button
 * switches to the replay screen. _summaryActive and _showTime carry state from OnShow to these
 * handlers.
 */
using Bitverse.Unity.Gui;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MacSonu : BaseGUIMenu
{
	public static MacSonu current;

	public BitTabbedPane2 tabControl;

	public BitControl bar;

	public BitControl btn_next;

	public BitControl btn_sum;

	private float _showTime;

	/// <summary>
	/// Ozet_Click sets this and the end of OnShow resets it, so the half-time video is skipped only
	/// on the first showing after a summary.
	/// </summary>
	private bool _summaryActive;

	protected override void OnAwake()
	{
		current = this;
	}

	protected override void OnStart()
	{
		bar.Visible = false;
		btn_next.MouseClick += Devam_Click;
		btn_sum.MouseClick += Ozet_Click;
		AddClick("btn_ozet", Ozet_Click);
		AddClick("btn_macIst", MacIst_Click);
		AddClick("btn_oyuncuIst", OyuncuIst_Click);
		AddClick("btn_taktik", Taktik_Click);
		tabControl.TabChanged += Tab_Changed;
		// Starts with no tab selected; OnShow selects the first tab.
		tabControl.SelectedTabIndex = -1;
	}

	protected override void OnShow()
	{
		if (!Game.IsClientMode())
		{
			Game.Pause();
		}
		GameController.current.viewer.StopSounds();
		OyunUstMenu.current.Close();
		OyunAltMenu.current.Close();
		UIController.current.SetMobileUIVisibility(false);
		string status = string.Empty;
		string nextText = string.Empty;
		if (Game.system.state == GameState.HalfTime)
		{
			status = "HALF TIME";
			nextText = "SECOND HALF";
			// Only half time records this time, and Devam_Click uses it to ignore taps in the
			// first second.
			_showTime = UnityEngine.Time.time;
			if (!_summaryActive)
			{
				Ads.ShowNextVideo();
			}
		}
		else if (Game.system.state == GameState.ExtraTime)
		{
			myVideo();
			status = "FULL TIME";
			nextText = "EXTRA TIME";
		}
		else if (Game.system.state == GameState.FullTime)
		{
			myVideo();
			status = "FULL TIME";
			nextText = "NEXT";
		}
		// Any state other than the three above leaves both labels empty.
		GetControl("mac_durum").Text = status;
		control.FindControl("btn next").FindControl("text").Text = nextText;
		MacIst.current.UpdateData();
		OyuncuAnaliz.current.UpdateData();
		_summaryActive = false;
		bar.Visible = true;
		tabControl.SelectedTabIndex = 0;
	}

	protected override void OnClose()
	{
		bar.Visible = false;
	}

	public string menuTitle
	{
		get
		{
			return GetControl("menu_title").Text;
		}
		set
		{
			GetControl("menu_title").Text = value;
		}
	}

	private void Tab_Changed(object sender, System.EventArgs e)
	{
		if (tabControl.SelectedTabIndex == 0)
		{
			menuTitle = "Maç İstatistikleri";
		}
		else if (tabControl.SelectedTabIndex == 1)
		{
			menuTitle = "Oyuncu İstatistikleri";
		}
	}

	private void Ozet_Click(object sender, MouseEventArgs e)
	{
		if (!Game.IsClientMode())
		{
			_summaryActive = true;
			Close();
			Stage.game.Visible = false;
			Stage.replay.Visible = true;
			ReplayMenu.current.Show();
			ReplayMenu.current.StartReplay();
			PositionsMenu.current.Close();
			UIController.current.SetMobileUIVisibility(false);
		}
	}

	private void Devam_Click(object sender, MouseEventArgs e)
	{
		// Proceeds once a second has passed since _showTime, or whenever product_noads is
		// non-zero: if shown at 100.0, a tap at 100.5 is ignored and a tap at 101.2 is accepted.
		if (!(_showTime + 1f > UnityEngine.Time.time) || ShopData.current.product_noads != 0)
		{
			// A client outside full time always starts period 2, even in extra time.
			if (Game.IsClientMode() && Game.system.state != GameState.FullTime)
			{
				StartPeriod(2);
			}
			else if (Game.system.state == GameState.HalfTime)
			{
				StartPeriod(2);
			}
			else if (Game.system.state == GameState.ExtraTime)
			{
				StartPeriod(3);
			}
			else if (Game.system.state == GameState.FullTime)
			{
				Game.startGame = false;
				SceneManager.LoadScene("_menu");
			}
		}
	}

	private void StartPeriod(int period)
	{
		Close();
		OyunUstMenu.current.Show();
		OyunAltMenu.current.Show();
		UIController.current.UpdateMobileUIVisibility();
		// Only the non-client side resumes the game and stops the replay, which matches the pause
		// in OnShow.
		if (!Game.IsClientMode())
		{
			Game.Resume();
			Game.system.recorder.StopReplay();
		}
		Game.system.DefinePeriod(period);
	}

	private void MacIst_Click(object sender, MouseEventArgs e)
	{
	}

	private void OyuncuIst_Click(object sender, MouseEventArgs e)
	{
		OyuncuAnaliz.current.StartMarkersAnim();
	}

	private void Taktik_Click(object sender, MouseEventArgs e)
	{
		UIController.current.SetMobileUIVisibility(false);
		// The mobile UI is hidden in any state, but the tactics menu opens only at half time.
		if (Game.system.state == GameState.HalfTime)
		{
			OyunAyarlarMenu.current.OpenTacticsMenu();
		}
	}

	public void myVideo()
	{
		using AndroidJavaClass javaClass = new AndroidJavaClass("com.football.worldcup.Russian");
		javaClass.CallStatic("rusVideo");
	}

	public void mypause()
	{
		using AndroidJavaClass javaClass = new AndroidJavaClass("com.football.worldcup.Russian");
		javaClass.CallStatic("rusInter");
	}
}
