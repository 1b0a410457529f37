/*
 * Keeps one shared Tactics object that holds the active formation and a saved squad for each
 * formation, where a squad pairs tactical point ids with player ids. Load reads it from a per-team
 * data file, or builds a 4-5-1 default with no squads, and then applies the active formation.
 * SelectFormation finds or builds that formation's squad, moves each squad player to its point and
 * clears every other player. Squads are filled by walking the formation's points in order and
 * picking a free player for each one. Save copies the players' current points back into the active
 * squad before writing.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using System;

[System.Serializable]
public class Tactics{
	/// <summary>
	/// Every static method reads this instance, so Load must run before any of them.
	/// </summary>
	public static Tactics current;
	public Formation activeFormation;
	/// <summary>
	/// Holds at most one entry per formation, because CreateFormationData runs only after
	/// FindFormationData finds no match.
	/// </summary>
	public FormationData[] formations;
//////////*******InitDatas*******////////
	public Tactics(){
	}

	/// <summary>
	/// For each slot, stores the first player in User.players order whose handler is focused on
	/// that slot's point. A slot with no such player keeps its old playerId.
	/// </summary>
	public static void Save(){
		FormationData fData = FindFormationData(current.activeFormation);
		
		foreach(SquadData data in fData.squad){
			
			foreach(Player p in User.players){
				if(p.tacticsHandler.point != null && p.tacticsHandler.point.id == data.pointId){
					data.playerId = p.id;
					break;
				}
			}
		}
		
		// The file key is built from the team id, the same way Load builds it.
		DataFile.SaveClass<Tactics>("tactics_" + User.team.id, current);
	}
	
	public static void Load(int team_id){
		current = DataFile.LoadClass<Tactics>("tactics_" + team_id);
		// A null result is treated as no saved file for this team.
		if(current == null){
			current = new Tactics();
			current.activeFormation = Formation.x_4_5_1;
			current.formations = new FormationData[0];
		}
		
		// Passing false applies the stored formation without the move animation.
		SelectFormation(current.activeFormation, false);
	}
	
	public static void SelectFormation(Formation formation, bool moveAnim){
		current.activeFormation = formation;
		FormationData formationData = FindFormationData(formation);
		
		if(formationData == null){
			formationData = CreateFormationData(formation);
			Debug.Log(formation + " yaratıldı");
		}else{
			// If any stored player id no longer resolves through User.GetPlayer, the whole squad
			// is rebuilt, not just the missing slot.
			foreach(SquadData d in formationData.squad){
				if(User.GetPlayer(d.playerId) == null){
					formationData.squad = CreateSquad(formation).ToArray();
					Debug.Log(formation + " yaratıldı - oyuncu eksik");
					break;} 
			}
			Debug.Log(formation + " bulundu");
		}
		
		foreach(SquadData sd in formationData.squad){
			Player p = User.GetPlayer(sd.playerId);
			TacticalPoint tp = TacticsEditor.GetPoint(sd.pointId);
			p.tacticsHandler.FocusPoint(tp, moveAnim);
		}
		
		// Players who are not in the squad get FocusPoint(null) to clear them. Squad players only
		// have their labels repositioned here, because the loop above has already moved them.
		foreach(Player p in User.players){
			bool notInSquad = true;
			foreach(SquadData sd in formationData.squad){
				if(p.id == sd.playerId) {
					notInSquad = false;
					p.tacticsHandler.UpdateLabelPosition();
					break;
				}
			}
			
			if(notInSquad){
				p.tacticsHandler.FocusPoint(null, false);
			}
		}
		
	}
	
	/// <summary>
	/// Linear search that returns the first match, or null when none matches.
	/// </summary>
	private static FormationData FindFormationData(Formation formation){
		foreach(FormationData d in current.formations){
			if(d.formation == formation){
				return d;
			}
		}
		return null;
	}
	
	private static FormationData CreateFormationData(Formation formation){
		FormationData data = new FormationData();
		data.formation = formation;
		data.squad = CreateSquad(formation).ToArray();
		
		// Array.Resize copies the array into one that is one slot longer. For example, length 2
		// becomes 3, and the new data goes into index 2.
		Array.Resize<FormationData>(ref current.formations, current.formations.Length + 1);
		 
		
		current.formations[current.formations.Length-1] = data;
		return data;
	}
	
	/// <summary>
	/// Each listed formation yields 11 points taken by index from TacticsEditor.points, so that
	/// list needs at least 54 entries, because the highest index used is 53. A formation with no
	/// branch here returns an empty list, which gives an empty squad.
	/// </summary>
	public static List<TacticalPoint> GetFormationPoints(Formation formation){
		List<TacticalPoint> allPoints = TacticsEditor.points;
		List<TacticalPoint> points = new List<TacticalPoint>();
		
		if(formation == Formation.x_4_5_1){
			points.Add(allPoints[12]); //kaleci
			points.Add(allPoints[33]); //liberoStopteri
			points.Add(allPoints[39]); //stoperMerkez
			points.Add(allPoints[25]); //stoperSag
			points.Add(allPoints[15]); //stoperSol
			points.Add(allPoints[38]); //merkezOnOrta
			points.Add(allPoints[17]); //sagAdaci
			points.Add(allPoints[51]); //solAdaci
			points.Add(allPoints[47]); //merkezOrta
			points.Add(allPoints[21]); //forvetGerisi
			points.Add(allPoints[8]);  //santrafor
			
		}else
		if(formation == Formation.x_4_4_2){
			points.Add(allPoints[12]); //kaleci
			points.Add(allPoints[33]); //liberoStopteri
			points.Add(allPoints[39]); //stoperMerkez
			points.Add(allPoints[25]); //stoperSag
			points.Add(allPoints[15]); //stoperSol
			points.Add(allPoints[38]); //merkezOnOrta
			points.Add(allPoints[17]); //sagAdaci
			points.Add(allPoints[51]); //solAdaci
			points.Add(allPoints[21]); //forvetGerisi
			points.Add(allPoints[4]);  //forvetIkili
			points.Add(allPoints[49]); //forvetIkili
			
		}else
		if(formation == Formation.x_4_3_3){
			points.Add(allPoints[12]); //kaleci
			points.Add(allPoints[33]); //liberoStopteri
			points.Add(allPoints[39]); //stoperMerkez
			points.Add(allPoints[25]); //stoperSag
			points.Add(allPoints[15]); //stoperSol
			points.Add(allPoints[27]); //ceviriciOn
			points.Add(allPoints[37]); //ceviriciArkaOn
			points.Add(allPoints[10]); //oyunKurucu
			points.Add(allPoints[26]); //sagKanat
			points.Add(allPoints[8]);  //forvetIkili
			points.Add(allPoints[40]); //santrafor
		
			}else
		if(formation == Formation.x_3_5_2){
			points.Add(allPoints[12]); //kaleci
			points.Add(allPoints[30]); //stoperMerkez
			points.Add(allPoints[6]); //stoperSag
			points.Add(allPoints[19]); //stoperSol
			points.Add(allPoints[52]); //sagOrta
			points.Add(allPoints[27]); //ceviriciOn
			points.Add(allPoints[32]); //ceviriciArkaOn
			points.Add(allPoints[53]); //solOrta
			points.Add(allPoints[10]);  //oyunKurucu
			points.Add(allPoints[4]); //forvetIkili
			points.Add(allPoints[49]); //forvetIkili
			
		}else
		if(formation == Formation.x_3_4_3){
			points.Add(allPoints[12]); //kaleci
			points.Add(allPoints[30]); //stoperMerkez
			points.Add(allPoints[6]); //stoperSag
			points.Add(allPoints[19]); //stoperSol
			points.Add(allPoints[27]); //ceviriciOn
			points.Add(allPoints[17]); //sagAdaci
			points.Add(allPoints[51]); //solAdaci
			points.Add(allPoints[10]); //oyunKurucu
			points.Add(allPoints[26]); //sagKanat
			points.Add(allPoints[8]);  //forvetIkili
			points.Add(allPoints[40]); //santrafor
			
		}
	
		return points;
	}
	
	/// <summary>
	/// Points are filled in list order, so earlier points get the first pick of players.
	/// usedPlayerList keeps any player from being placed twice.
	/// </summary>
	private static List<SquadData> CreateSquad(Formation formation){
		List<SquadData> sData = new List<SquadData>();
		List<Player> usedPlayerList = new List<Player>();
		List<TacticalPoint> points = GetFormationPoints(formation);
		
		foreach(TacticalPoint p in points){
			Player eligiblePlayer = SelectPlayer(p, User.players, usedPlayerList);
			SquadData squadData = new SquadData();
			squadData.pointId = p.id;
			squadData.playerId = eligiblePlayer.id;
			usedPlayerList.Add(eligiblePlayer);
			
			sData.Add(squadData);
		}



		return sData;
	}
	
	/// <summary>
	/// Makes three passes over source, skipping players already in destination. The first pass
	/// wants a playPos that contains the point's position, the second wants a matching mainPos, and
	/// the third takes any free player. It returns null only when every source player is already in
	/// destination.
	/// </summary>
	private static Player SelectPlayer(TacticalPoint point, List<Player> source, List<Player> destination){
		
		
		
		foreach(Player p in source){
			if(!destination.Contains(p)){
				if(p.data.per.playPos.Contains(point.position)){
					return p;
				}
		}}
		
		foreach(Player p in source){
			if(!destination.Contains(p)){
				if(p.data.per.mainPos == point.mainPosition){
					return p;
		}}}
		
		foreach(Player p in source){
			if(!destination.Contains(p)){
					return p;
		}}

		return null;
		
		
	}
}
