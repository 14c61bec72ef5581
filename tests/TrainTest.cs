/*
 * Checks TrainMovement in each direction, before and after BeginPressed and during a kill shot, as
 * well as speed reversal, the high starting speed of variation levels, zig-zag steering, and the
 * escape train whose enemy ends the level. Positions are compared with Near, which allows 0.01
 * units of error.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrainTest : GameTest
{
	static TrainMovement Train(TrainMovement.Direction d)
	{
		TrainMovement t = Add<TrainMovement>();
		t.SelectedDirection = d;
		t.Speed = 30;
		return t;
	}

	static void Near(Vector3 want, Vector3 got)
	{
		Assert.True(Vector3.Distance(want, got) < 0.01f);
	}

	[Fact]
	public void TrainsMoveEachWayAtSpeedAfterBeginAndStandInKillShot()
	{
		// One train is built per Direction value, in enum order, at speed 30.
		TrainMovement[] ts = System.Enum.GetValues<TrainMovement.Direction>().Select(Train).ToArray();
		Host.Run(1);
		Near(Vector3.zero, ts[1].transform.position);
		Constants.BeginPressed = true;
		// After one second each train has moved 29 units along its direction, in the order listed
		// in way.
		Host.Run(1);
		Vector3 f = Vector3.forward, u = Vector3.up, r = Vector3.right;
		Vector3[] way = { -u, f, -f, u, -u, r, -r };
		for (int i = 0; i < 7; i++)
			Near(way[i] * 29, ts[i].transform.position);
		// During a kill shot the trains stand still, so train 5 stays at 29 along +x.
		Constants.KillShotActive = true;
		Host.Run(1);
		Near(r * 29, ts[5].transform.position);
		ts[1].ReverseSpeed();
		ts[2].ReverseSpeed();
		ts[3].ReverseSpeed();
		Assert.Equal("Backword Forward Up", ts[1].SelectedDirection + " " + ts[2].SelectedDirection + " " + ts[3].SelectedDirection);
	}

	[Fact]
	public void VariationTrainRunsAtStartingSpeedForWaitingTime()
	{
		TrainMovement t = Train(TrainMovement.Direction.Forward);
		// A variation-speed level starts at 120, four times the set 30, reaching z 116 in the
		// first second. It is back at 30 after the waiting time.
		t.isVeriationSpeedLevel = true;
		Constants.BeginPressed = true;
		Host.Run(1);
		Assert.Equal(120, t.GetSpeed());
		Near(Vector3.forward * 116, t.transform.position);
		Host.Run(3.1f);
		Assert.Equal(30, t.GetSpeed());
	}

	[Fact]
	public void ZigZagTrainFacesFirstPointThenTheTrackPointsNext()
	{
		TrainZigZag zz = Add<TrainZigZag>();
		Transform p0 = new GameObject("0").transform, p1 = new GameObject("1").transform;
		p0.position = new Vector3(10, 0, 0);
		p1.position = new Vector3(0, 0, -10);
		zz.points = new[] { p0, p1 };
		p1.parent = zz.transform;
		// Only p1 is a child of the zig-zag object tagged TrackPoints, so only it can steer the
		// train on contact.
		p1.gameObject.tag = "TrackPoints";
		TrainMovement t = Train(TrainMovement.Direction.Forward);
		t.ZigZagMovement = true;
		Host.Step();
		// On the first step the train faces the first point, +x. Touching p1 turns it toward -z.
		Near(Vector3.right, t.transform.forward);
		t.gameObject.SendMessage("OnTriggerEnter", p1.gameObject.AddComponent<Collider>());
		Near(-Vector3.forward, t.transform.forward);
	}

	[Fact]
	public void EscapeTrainStartsSlowsStandsAndAnEnemyReachingItLosesTheLevel()
	{
		PlayerScript p = Player();
		Add<Sniper3DEnemyHandler>();
		TrainMovement t = Train(TrainMovement.Direction.Forward);
		// The train and the enemy start disabled, so only the escape script can set them moving.
		t.enabled = false;
		EnemyMovementtowardtrain e = Add<EnemyMovementtowardtrain>("enemy");
		e.Train = t.transform;
		e.transform.position = new Vector3(50, 0, 0);
		e.enabled = false;
		TerroristEscapeTrainMovement esc = t.gameObject.AddComponent<TerroristEscapeTrainMovement>();
		esc.Train = t;
		esc.enemy = e;
		esc.TrainTime = 5;
		Constants.BeginPressed = true;
		Host.Run(1);
		Assert.False(t.enabled);
		// BeginPressed alone does not start the train. IsTrainNeedToStart does, carrying it past z
		// 20 within a second.
		Constants.IsTrainNeedToStart = true;
		Host.Run(1);
		float z = t.transform.position.z, v = t.GetSpeed();
		Assert.True(z > 20 && t.enabled);
		Host.Run(2);
		Assert.True(t.GetSpeed() < v && !e.enabled);
		// Within about TrainTime the train slows and then stands with speed 0.
		Host.Run(2.1f);
		z = t.transform.position.z;
		Host.Run(1);
		Assert.Equal(z, t.transform.position.z);
		Assert.True(t.GetSpeed() == 0 && e.transform.position.z > 5);
		// An enemy reaching the train hides the enemy, restarts the train at speed 5, and kills
		// the player.
		t.gameObject.SendMessage("OnTriggerEnter", e.gameObject.AddComponent<Collider>());
		Host.Run(1.1f);
		Assert.True(!e.gameObject.activeSelf && t.GetSpeed() == 5 && t.transform.position.z > z);
		Assert.True(p.isPlayerDead() && LMC.gameplayOver);
	}
}
