using System.Linq;
using UnityEngine;

/// <summary>
/// Maçın akışı: durum, devre ve Settings.timeScale hızında işleyen maç saati (oyun saniyesi).
/// Devre sonunda (45, 90, uzatmada 120. dakika) devre arası, uzatma veya maç sonu ekranı açılır.
/// </summary>
public class GameSystem
{
	public GameState state;
	public int period;
	public float time;
	public bool paused;
	public GameRecorder recorder = new GameRecorder();

	private float _centreTime;

	public GameSystem()
	{
		DefinePeriod(1);
	}

	public bool isGameContinue
	{
		get { return state != GameState.FullTime; }
	}

	public int minute
	{
		get { return (int)(time / 60); }
	}

	public string GetTime()
	{
		return minute.ToString("00") + ":" + ((int)time % 60).ToString("00");
	}

	/// <summary>
	/// n. devreyi başlama dakikasında (0, 45, 90) santra ile başlatır.
	/// </summary>
	public void DefinePeriod(int n)
	{
		period = n;
		time = (n - 1) * 45 * 60;
		state = GameState.Centre;
		_centreTime = 1f;
	}

	public void Loop()
	{
		if (recorder.isReplay)
		{
			recorder.Loop();
			return;
		}

		if (paused || state == GameState.HalfTime || state == GameState.ExtraTime || !isGameContinue)
			return;

		if (state == GameState.Centre)
		{
			_centreTime -= Time.deltaTime;
			if (_centreTime > 0)
				return;
			state = GameState.Play;
		}

		time += Time.deltaTime * Settings.timeScale;

		foreach (BaseTeam t in new BaseTeam[] { Game.homeTeam, Game.awayTeam })
			foreach (BasePlayer p in t.friends)
				p.analysis.Loop();

		BaseBall ball = Game.homeTeam.ball;
		if (ball.owner != null && !ball.isUnowned)
		{
			if (ball.position2d.x * ball.owner.rivalZone.goalCentre.x > 0)
				ball.owner.team.stats.rivalZoneTime += Time.deltaTime;
			else
				ball.owner.team.stats.ourZoneTime += Time.deltaTime;
		}

		recorder.Record();
		PositionIndicatorController.current.UpdateTimeLine(minute);
		Game.controller.viewer.Loop();

		int end = period == 1 ? 45 : period == 2 ? 90 : 120;
		if (time >= end * 60)
		{
			time = end * 60;
			EndPeriod();
		}
	}

	private void EndPeriod()
	{
		if (period == 1)
			state = GameState.HalfTime;
		else if (period == 2 && League.GetGroup(League.phase, User.team).IsLevelTie(Game.match, Game.homeTeam.stats.score, Game.awayTeam.stats.score))
			state = GameState.ExtraTime;
		else
			Finish();

		MacSonu.current.Show();
	}

	/// <summary>
	/// Skor maça (team1 ev sahibi), maçın istatistikleri oyuncularımızın sezon istatistiklerine geçer.
	/// cardState: 1-3 sarı kart sayısı, 4 birikmiş sarılarla 1 maç ceza, 4+N kırmızıyla N maç ceza; disabilityState: sakatlık haftası.
	/// Bir maç geçince cezalar ve sakatlıklar bir azalır.
	/// </summary>
	private void Finish()
	{
		state = GameState.FullTime;
		Game.match.score1 = Game.homeTeam.stats.score;
		Game.match.score2 = Game.awayTeam.stats.score;
		Game.match.played = true;

		foreach (Player pl in User.players)
		{
			StatisticsData s = pl.data.stats;
			s.cardState = s.cardState > 5 ? s.cardState - 1 : s.cardState >= 4 ? 0 : s.cardState;
			s.disabilityState = System.Math.Max(0, s.disabilityState - 1);
		}

		foreach (BasePlayer p in Game.myTeam.friends.Concat(Game.myTeam.exitPlayers))
		{
			StatisticsData s = p.data.stats;
			s.matchCount++;
			s.goal += p.stats.goal;
			s.assist += p.stats.assist;
			s.ycard += p.stats.card == CardState.yellow || p.stats.card == CardState.yellowToRed ? 1 : 0;
			s.rcard += p.stats.card == CardState.red || p.stats.card == CardState.yellowToRed ? 1 : 0;
			s.cardState = p.stats.card == CardState.yellow ? s.cardState + 1 : p.stats.card == CardState.yellowToRed ? 5 : p.stats.card == CardState.red ? 6 : s.cardState;

			if (p.stats.disability != DisabilityState.none)
				s.disabilityState = Geom.Randomize(1, 4);
		}
	}
}
