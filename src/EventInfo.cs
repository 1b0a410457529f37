/// <summary>
/// Maç içi bir olay: dakikası, kayıt zamanı, durumu, önceki durum ve ilgili oyuncular.
/// </summary>
public class EventInfo
{
	public int minute;
	public float eventTime;
	public GameState state;
	public GameState olddState;
	public BasePlayer actionOwner;
	public BasePlayer affected;
	public BaseTeam userTeam;

	public EventInfo(GameState State, BasePlayer ActionOwner, BasePlayer Affected)
	{
		minute = Game.system.minute;
		eventTime = UnityEngine.Time.time;
		state = State;
		olddState = Game.system.state;
		actionOwner = ActionOwner;
		affected = Affected;
		userTeam = ActionOwner.team;
	}
}
