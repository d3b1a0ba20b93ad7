/*
 * Tests for the race sounds. Each channel's played list records the clip names it was given:
 * channel 1 the horses, 2 the crowd and 3 the commentary. The speaker and music buttons set
 * SoundF.gStopSpeaker and gStopSound, which Race.New clears before each test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundTests
{
	static AudioSource Channel(int lNo) { return SoundF.AudSource[lNo]; }

	// Job 7: in Chinese, the commentary on channel 3 calls the race from the gate to the winner
	[Fact]
	public void TheCommentaryFollowsTheRace()
	{
		// Language 2 is the one in which the commentary speaks.
		Race.New(1, 1200, 1, 2);
		RaceScene.Load();
		Assert.True(RaceScene.RunToMainMenu(20000));

		List<string> lCalls = Channel(3).played;
		// A call naming a horse ends in "_" and the horse's number.
		string lWinner = "_" + RunV.gRacRunResult[1];
		int lFinish = lCalls.FindIndex(c => c.StartsWith("FinishWin"));
		Assert.StartsWith("WaitOpenGate", lCalls[0]);
		Assert.StartsWith("OpenGate", lCalls[1]);
		Assert.Contains(lCalls, c => c.StartsWith("HorseDistance"));
		Assert.True(lCalls.FindIndex(c => c.StartsWith("Last400")) < lCalls.FindIndex(c => c.StartsWith("Last200")));
		Assert.True(lFinish > 0);
		// The winner may be named just before or just after the finish call.
		Assert.True(lCalls[lFinish - 1].EndsWith(lWinner) || lCalls[lFinish + 1].EndsWith(lWinner));
		Assert.Contains(Channel(1).played, c => c == "Horse1");
		Assert.Contains(Channel(2).played, c => c == "People1");
	}

	// The speaker button silences channel 3 and SoundPlay refuses it while off; the crowd goes on
	[Fact]
	public void TheSpeakerSwitchSilencesTheCommentary()
	{
		Race.New(11, 1200, 1, 2);
		MainF lMain = RaceScene.Load();
		// Waiting for the commentary to be playing mid-race means the switch has something to
		// stop.
		Assert.True(Race.Until(() => Channel(3).isPlaying && RunV.gRacStatus == 8));
		int lSpoken = Channel(3).played.Count;

		RaceScene.Tap(lMain.ButSpeakOnOff.x + 10, lMain.ButSpeakOnOff.y + 10);
		Race.Until(() => true, 1);

		Assert.Equal(1, SoundF.gStopSpeaker);
		Assert.False(Channel(3).isPlaying);
		Assert.True(Channel(1).isPlaying);
		// Once the last horse passes this marker, no call made while the speaker was off shows up
		// in the list.
		Assert.True(Race.Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[6]] > RunV.gRacRunDistance[4]));
		Assert.Equal(lSpoken, Channel(3).played.Count);
		Assert.True(Race.Until(() => Channel(2).isPlaying));
		Assert.True(RaceScene.Drew("Racing_sound_OFF"));
	}

	// The music button silences channels 0 to 2; the commentary goes on
	[Fact]
	public void TheMusicSwitchSilencesTheRaceSounds()
	{
		Race.New(12, 1200, 1, 2);
		MainF lMain = RaceScene.Load();
		Assert.True(Race.Until(() => Channel(1).isPlaying));

		RaceScene.Tap(lMain.ButSoundOnOff.x + 10, lMain.ButSoundOnOff.y + 10);
		Race.Until(() => true, 1);

		Assert.Equal(1, SoundF.gStopSound);
		for (int i = 0; i <= 2; i++) Assert.False(Channel(i).isPlaying);
		int lHeard = Channel(1).played.Count + Channel(2).played.Count;
		int lSpoken = Channel(3).played.Count;
		// While the music is off the commentary carries on, so channel 3 keeps gaining calls.
		Assert.True(Race.Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacRunDistance[4]));
		Assert.Equal(lHeard, Channel(1).played.Count + Channel(2).played.Count);
		Assert.True(Channel(3).played.Count > lSpoken);
		Assert.True(RaceScene.Drew("Racing_music_OFF"));
	}

	// Only in Chinese is the race called
	[Fact]
	public void InEnglishNothingIsSpoken()
	{
		Race.New(13, 1200, 1, 1);
		RaceScene.Load();
		Assert.True(RaceScene.RunToMainMenu(20000));
		Assert.Empty(Channel(3).played);
	}
}
