/*
 * Drives battles on stage 3 master and checks heroes, their skills, monster skills and missions by
 * the state of the objects in the scene. EnterStage marks exactly one hero as selected on the
 * UserInfo, chooses the stage and level, and loads StageScene directly, skipping the map's stage
 * screens. OpenGate starts the wave; from then on each wait moves the wave's clock, and the times
 * in the waits come from the spawn schedule noted above the monster tests. Animation events are
 * sent by hand to step heroes, monsters and totems through their attacks, so a test fixes the
 * moment each hit, cast or summon happens. Hit and Completed are shortcuts for dealing one basic
 * attack and for reading one mission's result.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Heroes, hero skills, monster skills and missions in battle (StageScene), stage 3 master: its wave
// brings the monsters that carry skills along the top road, past hero base 1 at (3.5, 3.3).
public class HeroSkillTests
{
	const string Base = "GameObjects/HeroPosition(Clone)/";
	const string Buttons = "UI Root/Anchor-SkillButtons/";
	// a road point inside hero base 1's range: world (4.5, 2.5) on the 1280x720 screen
	const string Road = "touch 964 540";

	static void EnterStage(Session s, string hero)
	{
		s.EnterMap();
		UserInfo userInfo = Session.Get<UserInfo>("GameInfo");
		// Every hero whose game name does not match is set to not selected; a name that matches no
		// hero leaves none selected.
		foreach (CHeroInfo info in userInfo.heroList) info.heroSelect = info.heroGameName == hero;
		userInfo.setStageSelect("3");
		userInfo.setStageLevel("master");
		Application.LoadLevel("StageScene");
		s.Run("wait 0.1");
	}

	static void OpenGate(Session s)
	{
		// The gate's start event is sent directly, so the wave begins right after the tap instead
		// of after the gate's animation.
		s.Run("tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent");
	}

	static CMonster Monster(string name) { return Session.Get<CMonster>("Monsters/" + name + "(Clone)"); }

	// the hero's basic attack (RedWood: 16) lands on the monster
	static void Hit(CMonster monster) { monster.HitMonster(Session.Get<CStageInfo>("GameStageInfo").stageHeroInfo.baseAttackInfo); }

	static int Count(string name)
	{
		int count = 0;
		// Only direct children of Monsters are counted, by exact clone name, so a FloodMonster2 is
		// not counted as a FloodMonster1.
		foreach (Transform monster in Session.Find("Monsters").transform) if (monster.name == name + "(Clone)") count++;
		return count;
	}

	[Theory]
	[InlineData("RedWood")]
	[InlineData("Somi")]
	[InlineData("Manko")]
	[InlineData("Morae")]
	[InlineData("Nimbu")]
	[InlineData("BrireVel")]
	public void EachHeroSpawnsAttacksShowsItsRangeAndMoves(string name)
	{
		using (Session s = new Session())
		{
			EnterStage(s, name);
			string hero = Base + name + "(Clone)";
			CHero component = Session.Get<CHero>(hero);
			// Each hero has its own CHero subclass, named CHero_ plus the hero's name.
			Assert.Equal("CHero_" + name, component.GetType().Name);
			Assert.Equal(new Vector2(3.5f, 3.3f), (Vector2)component.transform.position);
			Assert.NotNull(Session.Find(Buttons + "Skill1Button(Clone)"));
			Assert.NotNull(Session.Find(Buttons + "Skill2Button(Clone)"));

			OpenGate(s);
			// FloodMonster1 comes 0.5 s after the gate and needs the rest of the 3 s to walk into
			// range; the end and shot events fire one attack, and 0.6 s lets it land.
			s.Run("wait 3", "send " + hero + "/Animator AnimationEndEvent", "send " + hero + "/Animator AnimationShotEvent", "wait 0.6");
			// FloodMonster1 starts with 60 hp; the check allows 2 decimal places.
			Assert.Equal(60f - component.attackInfo.damageValue, Monster("FloodMonster1").monsterInfo.hp, 2);

			// Manko's range tap only cancels the other selections
			s.Run("tap " + hero);
			Assert.Equal(name != "Manko", Session.Find(Base + "AttackArea(Clone)") != null);
			// With the hero selected by the earlier tap, a click on position hero-2 moves it
			// there, to (-3, 1).
			Session.Get<CPositionFactory>("GameModules").GetHeroPosition("hero-2").SendMessage("OnMouseUpAsButton");
			s.Run("wait 0.1");
			Assert.Equal("hero-2", component.positionId);
			Assert.Equal(new Vector2(-3f, 1f), (Vector2)component.transform.position);
		}
	}

	[Fact]
	public void RedWoodSlowsWithItsTimeZoneAndDropsASeedBombOnTheRoad()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// the trap is built on the road inside the hero's range; a tap off the road flashes the bad-select mark
			s.Run("tap " + Buttons + "Skill2Button(Clone)/TrapBuild", "touch 640 100");
			Assert.NotNull(Session.Find("BadSelect(Clone)"));
			s.Run(Road);
			Assert.NotNull(Session.Find("Trap(Clone)"));
			Assert.Null(Session.Find(Buttons + "Skill2Button(Clone)/TrapBuild"));
			s.Run("wait 3");
			Assert.Null(Session.Find("Trap(Clone)"));
			// The seed bomb took 15 of FloodMonster1's 60 hp before the trap vanished.
			Assert.Equal(45f, Monster("FloodMonster1").monsterInfo.hp);

			s.Run("tap " + Buttons + "Skill1Button(Clone)", "wait 0.1");
			Assert.NotNull(Session.Find("Skill1Zone(Clone)"));
			// The zone multiplies speed by 0.6: 0.6 becomes 0.36.
			Assert.Equal(0.6f * 0.6f, Monster("FloodMonster1").monsterInfo.speed, 3);
			Assert.Equal("Skill1_dark", Session.Get<UISprite>(Buttons + "Skill1Button(Clone)").spriteName);
			// The zone is gone 5.6 s after the cast, and the speed is back to 0.6.
			s.Run("wait 5.5");
			Assert.Null(Session.Find("Skill1Zone(Clone)"));
			Assert.Equal(0.6f, Monster("FloodMonster1").monsterInfo.speed, 3);
			// still cooling down: no new zone; then both buttons come back
			s.Run("tap " + Buttons + "Skill1Button(Clone)", "wait 0.1");
			Assert.Null(Session.Find("Skill1Zone(Clone)"));
			// After 12 s more both skills are ready again, so both cooldowns end within about 17.7
			// s of their use.
			s.Run("wait 12");
			Assert.Equal("Skill1_normal", Session.Get<UISprite>(Buttons + "Skill1Button(Clone)").spriteName);
			Assert.Equal("Skill2_normal", Session.Get<UISprite>(Buttons + "Skill2Button(Clone)/TrapBuild").spriteName);
		}
	}

	[Fact]
	public void SomiOpensAThornZoneWithHerTrapAndHitsRoundHerself()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "Somi");
			OpenGate(s);
			// Waiting 1.5 s first puts the trap down before FloodMonster1 reaches that point on
			// the road.
			s.Run("wait 1.5", "tap " + Buttons + "Skill2Button(Clone)/TrapBuild", Road, "wait 0.1");
			// the trap waits on the road until FloodMonster1 walks onto it, then opens one zone
			Assert.NotNull(Session.Find("Trap(Clone)"));
			Assert.Null(Session.Find("Skill2Zone(Clone)"));
			s.Run("wait 1.5");
			Assert.Null(Session.Find("Trap(Clone)"));
			// Exactly one continuing-damage zone exists, so one monster on the trap opens one
			// zone.
			Assert.Single(UnityEngine.Object.FindObjectsOfType<CSkillAttackZone_ContinueDamage>());
			s.Run("wait 2");
			Assert.Null(Session.Find("Skill2Zone(Clone)"));
			// two thorn ticks of 5
			Assert.Equal(50f, Monster("FloodMonster1").monsterInfo.hp);

			s.Run("tap " + Buttons + "Skill1Button(Clone)");
			// The tap only starts the SShot_Skill1 state; the zone comes from the shot event sent
			// next.
			Assert.Equal("SShot_Skill1", Session.Get<Animator>(Base + "Somi(Clone)/Animator").currentState);
			s.Run("send " + Base + "Somi(Clone)/Animator AnimationSkill1ShotEvent", "wait 0.1");
			Assert.NotNull(Session.Find("Skill1Zone(Clone)"));
			// The zone takes at least 10 more of the 50 hp left.
			Assert.True(Monster("FloodMonster1").monsterInfo.hp <= 40f);
		}
	}

	[Fact]
	public void MankoHitsFiveTimesAndShootsARockThatLeavesAQuakeTrap()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "Manko");
			OpenGate(s);
			string animator = Base + "Manko(Clone)/Animator";
			// The rock is shot by the Skill2 shot event after the road is chosen; half a second
			// later the quake trap is on the road.
			s.Run("tap " + Buttons + "Skill2Button(Clone)/TrapBuild", Road, "send " + animator + " AnimationSkill2ShotEvent", "wait 0.5");
			Assert.NotNull(Session.Find("Trap(Clone)"));
			s.Run("wait 2.5");
			// The quake slows by 0.3: 0.6 becomes 0.18.
			Assert.Equal(0.6f * 0.3f, Monster("FloodMonster1").monsterInfo.speed, 3);

			s.Run("tap " + Buttons + "Skill1Button(Clone)");
			for (int hit = 0; hit < 5; hit++) s.Run("send " + animator + " AnimationSkill1ShotEvent");
			// four quarter hits and the full hit
			Assert.Equal(60f - 4 * 5f - 20f, Monster("FloodMonster1").monsterInfo.hp);
			// After the fifth hit the hero's shot animation is back to BASE.
			Assert.Equal(CHero.SHOT_ANI_TYPE.BASE, Session.Get<CHero>(Base + "Manko(Clone)").shotAniType);
		}
	}

	[Fact]
	public void MoraePlacesABoltTotemAndAFearTotemOnTheRoad()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "Morae");
			OpenGate(s);
			// the bolt totem, then the fear totem a little further down the road
			s.Run("tap " + Buttons + "Skill1Button(Clone)/TrapBuild", "touch 1036 540", "tap " + Buttons + "Skill2Button(Clone)/TrapBuild", "touch 1000 540");
			Assert.NotNull(Session.Get<CTotem_ZoneAttack>("Totem(Clone)"));
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<CTotem>().Length);
			s.Run("wait 3");
			Assert.True(Monster("FloodMonster1").isReverse);
			// Three bolts of 15 bring 60 down to 15, and the fear totem has turned the monster
			// back.
			Assert.Equal(60f - 3 * 15f, Monster("FloodMonster1").monsterInfo.hp);
		}
	}

	[Fact]
	public void NimbuCallsAGhostThatShootsAndLocksTheMonstersNearHisBase()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "Nimbu");
			OpenGate(s);
			string animator = Base + "Nimbu(Clone)/Animator";
			s.Run("wait 3", "tap " + Buttons + "Skill1Button(Clone)", "send " + animator + " AnimationSkill1ShotEvent", "wait 0.1");
			Assert.NotNull(Session.Find(Base + "Ghost(Clone)"));
			s.Run("send " + Base + "Ghost(Clone)/Animator AnimationEndEvent", "send " + Base + "Ghost(Clone)/Animator AnimationShotEvent", "wait 0.6");
			// One ghost shot takes 35 off the 60 hp.
			Assert.Equal(60f - 35f, Monster("FloodMonster1").monsterInfo.hp);

			s.Run("tap " + Buttons + "Skill2Button(Clone)", "send " + animator + " AnimationSkill2ShotEvent", "wait 0.1");
			CMonster monster = Monster("FloodMonster1");
			Vector3 at = monster.transform.position;
			Assert.True(monster.isMoveLocked);
			s.Run("wait 2");
			// While locked the monster does not move at all; the lock is off again 4.5 s after the
			// cast.
			Assert.Equal(at, monster.transform.position);
			s.Run("wait 2.5");
			Assert.False(monster.isMoveLocked);
			s.Run("wait 5");
			// The ghost is gone within 9.6 s of the lock cast.
			Assert.Null(Session.Find(Base + "Ghost(Clone)"));
		}
	}

	[Fact]
	public void BrireVelTransformsAndHerTotemWalksBackAlongTheMonstersPath()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "BrireVel");
			OpenGate(s);
			string hero = Base + "BrireVel(Clone)";
			s.Run("tap " + Buttons + "Skill2Button(Clone)/TrapBuild", Road, "wait 2.5");
			CTotem_WalkAttack totem = Session.Get<CTotem_WalkAttack>("Totem(Clone)");
			// The totem stands until its creation animation reports it is done, and only then
			// walks.
			Assert.Equal(CTotem_WalkAttack.WALK_TOTEM_TYPE.STAND, totem.totemState);
			s.Run("send Totem(Clone)/Animator CreateComplateAnimationEvent", "wait 0.1");
			Assert.Equal(CTotem_WalkAttack.WALK_TOTEM_TYPE.WALK, totem.totemState);
			// 20 of FloodMonster1's 60 hp is already taken by the time the totem walks.
			Assert.Equal(40f, Monster("FloodMonster1").monsterInfo.hp);

			s.Run("tap " + Buttons + "Skill1Button(Clone)");
			// The transform skill switches the shot animation to TRANS, and one transformed shot
			// deals 25.
			Assert.Equal(CHero.SHOT_ANI_TYPE.TRANS, Session.Get<CHero>(hero).shotAniType);
			s.Run("send " + hero + "/Animator AnimationEndEvent", "send " + hero + "/Animator AnimationShotEvent", "wait 0.5");
			Assert.Equal(40f - 25f, Monster("FloodMonster1").monsterInfo.hp);
			s.Run("wait 10");
			// The transformation is over 10 s later and the shot animation is BASE again.
			Assert.Equal(CHero.SHOT_ANI_TYPE.BASE, Session.Get<CHero>(hero).shotAniType);
		}
	}

	// The wave: FloodMonster1, FloodMonster6, CityMonster4, FloodMonster9, DesertMonster6, FloodMonster8 on the top
	// road, CityMonster6 and FloodMonster4 on path 3, DesertMonster2, one every 1.5 s from 0.5 s after the gate opens.
	[Fact]
	public void AMonsterHealsItsNeighbourAndAnotherSpeedsUpThoseItTouches()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// At 9 s CityMonster4 (out at 3.5 s), FloodMonster9 (out at 5 s) and DesertMonster6
			// (out at 6.5 s) are all on the road.
			s.Run("wait 9");
			CMonster hurt = Monster("CityMonster4");
			Hit(hurt);
			// One basic hit of 16 from 80 leaves 64.
			Assert.Equal(64f, hurt.monsterInfo.hp);
			// FloodMonster9 heals the other monsters round it 5 s after it came, 10% a second
			s.Run("wait 1.2");
			// One heal tick of 10% of 80 (8) gives 72: FloodMonster9's heal starts at 10 s and the
			// clock is at 10.2 s.
			Assert.Equal(72f, hurt.monsterInfo.hp);

			// DesertMonster6 casts 4 s after it came
			string desert = "Monsters/DesertMonster6(Clone)";
			// 10.6 s is just past DesertMonster6's cast at 10.5 s, so its animator is in Skill1.
			s.Run("wait 0.4");
			Assert.Equal("Skill1", Session.Get<Animator>(desert + "/Animator").currentState);
			s.Run("send " + desert + "/Animator AnimationSkill1CastEvent", "wait 0.1");
			// The speed-up triples speed: 0.6 becomes 1.8 for the monsters it touches.
			Assert.Equal(1.8f, Monster("FloodMonster9").monsterInfo.speed, 3);
			Assert.Equal(1.8f, Monster("FloodMonster8").monsterInfo.speed, 3);
			s.Run("send " + desert + "/Animator AnimationSkill1CastEndEvent");
			// The cast end removes the collider that carried the speed-up, so no more monsters are
			// touched.
			Assert.Null(Session.Find(desert + "/DesertMonster6_Collider(Clone)"));
			s.Run("wait 3");
			// The speed-up lasts under 3 s, after which speed is 0.6 again.
			Assert.Equal(0.6f, Monster("FloodMonster9").monsterInfo.speed, 3);
		}
	}

	[Fact]
	public void AMonsterSpedUpInsideTheTimeZoneStaysFastWhenTheZoneEnds()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// The zone is cast at about 6.6 s and covers FloodMonster9 by 10.6 s.
			s.Run("wait 6.6", "tap " + Buttons + "Skill1Button(Clone)", "wait 4");
			Assert.Equal(0.6f * 0.6f, Monster("FloodMonster9").monsterInfo.speed, 3);
			// the speed-up clears the slow; the zone ends 1 s later, inside the 3 s of speed
			s.Run("send Monsters/DesertMonster6(Clone)/Animator AnimationSkill1CastEvent", "wait 1.5");
			Assert.Null(Session.Find("Skill1Zone(Clone)"));
			Assert.Equal(1.8f, Monster("FloodMonster9").monsterInfo.speed, 3);
		}
	}

	[Fact]
	public void MonstersSummonOthersOnTheirPaths()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// At 11.5 s CityMonster6 (out at 9.5 s) and FloodMonster4 (out at 11 s) are both on
			// the road.
			s.Run("wait 11.5");
			CGameLevel gameLevel = Session.Get<CGameLevel>("GameModules");
			int partMonsters = gameLevel.totalPartMonsterCount;
			// CityMonster6 stops and summons once its hp falls below 50
			CMonster summoner = Monster("CityMonster6");
			Hit(summoner);
			Vector3 at = summoner.transform.position;
			s.Run("wait 0.5", "send Monsters/CityMonster6(Clone)/Animator AnimationSkill1CastEvent");
			// The summoner stands still from its cast until its cast end, and walks on after it.
			Assert.Equal(at, summoner.transform.position);
			// The cast adds three CityMonster1 and raises the part-monster total by 3.
			Assert.Equal(3, Count("CityMonster1"));
			Assert.Equal(partMonsters + 3, gameLevel.totalPartMonsterCount);
			s.Run("send Monsters/CityMonster6(Clone)/Animator AnimationSkill1CastEndEvent", "wait 0.5");
			Assert.NotEqual(at, summoner.transform.position);

			// FloodMonster4 summons as it dies
			int floods = Count("FloodMonster1");
			Hit(Monster("FloodMonster4"));
			Hit(Monster("FloodMonster4"));
			// Two basic hits kill FloodMonster4, which adds three FloodMonster1 as it dies.
			Assert.Equal(floods + 3, Count("FloodMonster1"));
			Assert.Equal(partMonsters + 5, gameLevel.totalPartMonsterCount);
		}
	}

	[Fact]
	public void ATreePersonSlowedByAMonsterIsFreedByATap()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			string position = "GameObjects/TreePeoplePosition(Clone)";
			// After the position tap, the same IndianBoy menu item is tapped twice before the tree
			// person is built.
			s.Run("tap " + position, "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "wait 0.1");
			OpenGate(s);
			// FloodMonster6 casts 3 s after it came, when tree people stand
			s.Run("wait 5.1", "send Monsters/FloodMonster6(Clone)/Animator AnimationSkill1CastEvent");
			Animator tree = Session.Get<Animator>(position + "/IndianBoy(Clone)/Animator");
			// The cast halves the tree person's animator speed; tapping the effect over it
			// restores 1.
			Assert.Equal(0.5f, tree.speed);
			s.Run("tap " + position + "/TargetAllyEffect(Clone)");
			Assert.Equal(1f, tree.speed);
			s.Run("send " + position + "/TargetAllyEffect(Clone)/Animator AnimationEndEvent");
			Assert.Null(Session.Find(position + "/TargetAllyEffect(Clone)"));

			CMonster monster = Monster("FloodMonster6");
			Vector3 at = monster.transform.position;
			s.Run("send Monsters/FloodMonster6(Clone)/Animator AnimationSkill1CastEndEvent", "wait 1");
			// Like the summoner, FloodMonster6 walks on again only after its cast end.
			Assert.NotEqual(at, monster.transform.position);
		}
	}

	[Fact]
	public void AHitMonsterTurnsSeeThroughAndCannotBeHitForAWhile()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// FloodMonster8 comes at 8 s, so it is on the road at 8.5 s with its full 120 hp.
			s.Run("wait 8.5");
			CMonster monster = Monster("FloodMonster8");
			Hit(monster);
			Assert.True(monster.isTransparency);
			// The first hit makes it see-through, with alpha 0.3.
			Assert.Equal(0.3f, monster.sprite.renderer.material.color.a, 3);
			Hit(monster);
			// The second hit while it is see-through deals no damage: 120 − 16 = 104.
			Assert.Equal(120f - 16f, monster.monsterInfo.hp);
			s.Run("wait 3.1");
			Assert.False(monster.isTransparency);
			Assert.Equal(1f, monster.sprite.renderer.material.color.a, 3);
			Hit(monster);
			// Once it is solid again after 3.1 s, the hit counts: 104 − 16 = 88.
			Assert.Equal(120f - 32f, monster.monsterInfo.hp);
		}
	}

	// DesertMonster2 waits at the start of the road, on a stretch that hides it from the heroes
	[Fact]
	public void AJumpingMonsterMovesOnlyWhileItJumpsAndCannotBeTargetedOnTheHiddenRoad()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			// DesertMonster2 comes at 12.5 s; at 13.5 s it is on the hidden stretch and
			// see-through.
			s.Run("wait 13.5");
			CMonster monster = Monster("DesertMonster2");
			Vector3 at = monster.transform.position;
			Assert.True(monster.isTransparency);
			s.Run("send Monsters/DesertMonster2(Clone)/Animator AnimationStartEvent", "wait 1");
			// A jump moves it 1.2 to the left, checked to one decimal place.
			Assert.Equal(at.x - 1.2f, monster.transform.position.x, 1);
			at = monster.transform.position;
			s.Run("send Monsters/DesertMonster2(Clone)/Animator AnimationEndEvent", "wait 0.5");
			// Between the end of one jump and the start of the next it stays in place.
			Assert.Equal(at, monster.transform.position);
			Assert.False(monster.isTransparency);
		}
	}

	// the grass on the road down turns the FloodMonster1 that eats it into a FloodMonster2
	[Fact]
	public void AMonsterEatsTheGrassOnTheRoadAndTurnsIntoAnother()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			OpenGate(s);
			s.Run("wait 11");
			CMonster monster = Monster("FloodMonster1");
			Vector3 at = monster.transform.position;
			// At 11 s FloodMonster1 is eating: it is in the BBuff state, the grass is in Eat, and
			// it stays put.
			Assert.Equal("BBuff", monster.animator.currentState);
			Assert.Equal("Eat", Session.Get<Animator>("Grass(Clone)/Animator").currentState);
			s.Run("wait 1");
			Assert.Equal(at, monster.transform.position);
			s.Run("send Monsters/FloodMonster1(Clone)/Animator AnimationBuffEvent");
			// The buff event destroys the FloodMonster1, so its component compares equal to null
			// in Unity.
			Assert.True(monster == null);
			// The new monster takes the old id with "-tr" added, so it can be found by that name.
			GameObject transformed = Session.Get<CMonsterFactory>("GameModules").FindMonster("monster-1-tr");
			Assert.Equal("FloodMonster2(Clone)", transformed.name);
			Assert.Equal(0, Count("FloodMonster1"));
		}
	}

	// Mission level 1 of stage 3 master: a mutation monster killed (1), a rabbit rescued (6), one tree person built (2, marked done by the level "1-X-X-O").
	[Fact]
	public void AMutationMonsterKilledAndARescuedAnimalCountInTheMissionResult()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "RedWood");
			CMissionInfo missionInfo = Session.Get<CMissionInfo>("GameDatas");
			Assert.Equal("False", Completed(missionInfo, "1"));
			Assert.Equal("False", Completed(missionInfo, "6"));
			// Mission 2 is already done at the start, because of the mission level noted above.
			Assert.Equal("True", Completed(missionInfo, "2"));

			// the rabbit comes out with one of the monsters and stays 3 s
			OpenGate(s);
			// Polls in 0.25 s steps for up to 12 s until the rabbit shows.
			for (int i = 0; i < 48 && Session.Find("Rabbit(Clone)") == null; i++) s.Run("wait 0.25");
			s.Run("tap Rabbit(Clone)", "wait 0.6");
			Assert.Null(Session.Find("Rabbit(Clone)"));

			// The id of the first mutation monster is found by counting up from 1, and the loop
			// below waits until that monster is out.
			int mutation = 1;
			while (!missionInfo.IsMutationMonster(mutation)) mutation++;
			CMonsterFactory monsterFactory = Session.Get<CMonsterFactory>("GameModules");
			while (monsterFactory.FindMonster("monster-" + mutation) == null) s.Run("wait 0.25");
			CMonster monster = monsterFactory.FindMonster("monster-" + mutation).GetComponent<CMonster>();
			// A copy of the hero's base attack with 1000 damage kills the monster in one hit
			// without touching the hero's own attack.
			CAttackInfo kill = new CAttackInfo(Session.Get<CStageInfo>("GameStageInfo").stageHeroInfo.baseAttackInfo);
			kill.damageValue = 1000f;
			monster.HitMonster(kill);
			Assert.Equal("True", Completed(missionInfo, "1"));
			Assert.Equal("True", Completed(missionInfo, "6"));
		}
	}

	static string Completed(CMissionInfo missionInfo, string mission)
	{
		// The key is read as "complated", and the bool's ToString gives "True" or "False".
		return ((Dictionary<string, object>)missionInfo.MissionResult()[mission])["complated"].ToString();
	}
}
