/*
 * Accumulates one team's match statistics and mirrors each event onto the acting player's own
 * stats. Every Add method first checks that the player belongs to this team, so an event can be
 * sent to both teams' TeamStats and only the owner counts it. shotInfo is read but never filled
 * here; AddShot and AddGoal copy its points, as they are at the call, into a new record. Shots and
 * passes are counted in two steps: AddShot or AddPass opens a pending attempt, and the matching
 * AddSuccessful call counts it as valid at most once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TeamStats {

	private BaseTeam _team;
	/// <summary>
	/// Earliest Time.time at which another shot may be counted, pushed two seconds ahead on each
	/// counted shot.
	/// </summary>
	private float _lastShotTime;
	private bool _shotActive;
	private bool _passActive;

    public List<BasePlayer> goal_players;
    public List<BasePlayer> shot_players;

    public int score;
	public int ballRate;
	public int ourZoneBallRate;
	public int rivalZoneBallRate;
	public int corner;
	public int freekick;
	public int offside;
	public int shot;
	public int validShot;
	public int pass;
	public int validPass;
	public int foul;
	public int ycard;
	public int rcard;
	public int ballSteal;
	public int ballLose;
	public float ourZoneTime;
	public float rivalZoneTime;

	public PositionInfo shotInfo;

	public List<String> dakikaGol;

	public TeamStats(BaseTeam Team){
		_team = Team;

		shotInfo = new PositionInfo ();
        goal_players = new List<BasePlayer>();
        shot_players = new List<BasePlayer>();

        dakikaGol = new List<string>();

        ClearStats ();
	}

	public BaseTeam team{
		get{
			return _team;
		}
	}

	public void ClearStats(){
		score = 0;
        ballRate = 0;
        ourZoneBallRate = 0;
        rivalZoneBallRate = 0;
        corner = 0;
		freekick = 0;
        offside = 0;
        shot = 0;
        validShot = 0;
        pass = 0;
        validPass = 0;
        foul = 0;
        ycard = 0;
        rcard = 0;
        ballSteal = 0;
        ballLose = 0;
        ourZoneTime = 0;
        rivalZoneTime = 0;	
		_lastShotTime = 0;
		_shotActive = false;
		_passActive = false;
        goal_players.Clear();
        shot_players.Clear();
		dakikaGol.Clear();
    }
	
	/// <summary>
	/// Builds a goal record from the current shotInfo and the event minute, marked P when the state
	/// before the goal was Penalty. The scorer is listed once in goal_players, and an assist is
	/// credited only to a different player of the same team.
	/// </summary>
	public void AddGoal(EventInfo e, BasePlayer player, BasePlayer helper){
		if (player.team != _team)
			return;
		
		PositionInfo info = new PositionInfo();
		info.info = string.Empty;
		info.minute = e.minute;
		info.passPoint = shotInfo.passPoint;
		info.shotPoint = shotInfo.shotPoint;
		info.targetPoint = shotInfo.targetPoint;

		if (e.olddState == GameState.Penalty) {
			info.info = "P";		
		}

		player.stats.goal++;
		player.stats.goals.Add(info);

        if (!goal_players.Contains(player))
        {
            goal_players.Add(player);
        }

		if(helper != null && helper !=player && helper.team==_team)
			helper.stats.assist++;
	}

	/// <summary>
	/// An own goal is recorded on the player's goal list as OG, using the player's position and the
	/// ball's, but the player's goal count is not raised.
	/// </summary>
	public void AddOwnGoal(EventInfo e, BasePlayer player){
		if (player.team != _team)
			return;

		PositionInfo info = new PositionInfo();
		info.info = "OG";
		info.minute = e.minute;
		info.passPoint = player.position2d;
		info.shotPoint = player.position2d;
		info.targetPoint = player.ball.position2d;

		player.stats.goals.Add(info);

		if (!goal_players.Contains(player)){
            goal_players.Add(player);
		}
	}

	/// <summary>
	/// Every call counts a foul; yellowToRed raises both the yellow and red tallies, and a later
	/// card overwrites the player's stored card and minute. Any other card value only counts the
	/// foul.
	/// </summary>
	public void AddFoul(CardState card, BasePlayer player, int minute){
		if (player.team == _team) {
            switch (card) {
			case CardState.yellow:
				ycard ++;
				player.stats.cardMinute = minute;
				player.stats.card = CardState.yellow;
                break;
            case CardState.yellowToRed:
                ycard ++ ;
			    rcard ++ ;
				player.stats.cardMinute = minute;
				player.stats.card = CardState.yellowToRed;
                break;
			case CardState.red:
				rcard ++ ;
				player.stats.cardMinute = minute;
				player.stats.card = CardState.red;
				break;
			}
			
			foul++;
			player.stats.foul ++;
		}
	}

	/// <summary>
	/// Only offsides are also credited to the player; states other than the three listed are
	/// ignored.
	/// </summary>
	public void AddPosition(GameState state, BasePlayer player){
		if (player.team == _team) {
			switch(state){
			case GameState.FreekickPosition:
                    freekick++;
                    break;
            case GameState.CornerPosition:
                    corner++;
                    break;
            case GameState.Offside:
                    offside++;
                    player.stats.offside++;
                    break;
            }
        }
	}

	/// <summary>
	/// Shots inside the two-second window are ignored: a shot at 10.0 s blocks further shots until
	/// Time.time passes 12.0 s. The record takes its minute from shotInfo rather than from an
	/// event.
	/// </summary>
	public void AddShot(BasePlayer player){
		if (player.team == _team && Time.time > _lastShotTime) {
			_shotActive = true;
			_lastShotTime = Time.time + 2f;

			PositionInfo info = new PositionInfo();
			info.info = string.Empty;
			info.minute = shotInfo.minute;
			info.passPoint = shotInfo.passPoint;
			info.shotPoint = shotInfo.shotPoint;
			info.targetPoint = shotInfo.targetPoint;
						
			shot++;
			player.stats.shot++;

			player.stats.shots.Add(info);
	        if (!shot_players.Contains(player))
	        {
		        shot_players.Add(player);
	        }
		}
	}

	/// <summary>
	/// Counts only while a shot is pending, so one shot yields at most one valid shot.
	/// </summary>
	public void AddSuccessfulShot(BasePlayer player){
		if (player.team == _team && _shotActive) {
            validShot++;
			player.stats.validShot ++;
            _shotActive = false;	
		}
	}

	/// <summary>
	/// Each new pass re-opens the pending flag, so two passes followed by one success give pass 2
	/// and validPass 1.
	/// </summary>
	public void AddPass(BasePlayer player){
		if (player.team == _team) {			
			pass++;
	        player.stats.pass++;
            _passActive = true;
        }
    }

	public void AddSuccessfulPass(BasePlayer player){
		if (player.team == _team && _passActive) {			
			validPass++;
	        player.stats.validPass++;
			_passActive = false;
		}
    }

    public void AddBallSteal(BasePlayer player){
        if (player.team == _team) {
            ballSteal ++;
            player.stats.ballSteal++;
		}
	}

	public void AddBallLose(BasePlayer player){
		if (player.team == _team) {
			ballLose ++;
			player.stats.ballLose++;
		}
    }
}
