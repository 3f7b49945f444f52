using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class FrameLoopTests
{
	[Fact]
	public void InactiveTimerTurnsItsObjectOffAfterItsSecondsOnceAndOnlyWhileEnabled()
	{
		Host.Reset();
		var go = new GameObject("box");
		int calls = 0;
		InactiveTimer.Active(go, 0.5f, () => calls++);

		Host.RunFrames(10);                       // 10 frames of 1/30 s: not yet
		Assert.True(go.activeSelf);
		Host.RunFrames(10);
		Assert.False(go.activeSelf);
		Assert.Equal(1, calls);

		go.SetActive(true);                       // OnEnable schedules the stored delay again, without the callback
		go.SetActive(false);                      // OnDisable cancels it
		go.SetActive(true);
		Host.RunFrames(5);
		go.SetActive(false);
		go.SetActive(true);
		Host.RunFrames(10);
		// After the last enable, 10 frames are about 0.33 s, short of 0.5 s; 10 more reach about
		// 0.67 s. The object turns off again, but the callback count stays 1.
		Assert.True(go.activeSelf);
		Host.RunFrames(10);
		Assert.False(go.activeSelf);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void TweenValueRunsByTheFrameLoopFromStartToEndThenStops()
	{
		Host.Reset();
		var tween = new GameObject("tween").AddComponent<Unit.TweenValue>();
		float last = -1f, finished = -1f;
		tween.onPlaying = v => last = v;
		tween.onFinish = v => finished = v;
		tween.Play(10f, 20f, 1f);

		Host.RunFrames(15);
		// 15 frames of 1/30 s are 0.5 s, which is half of the 1 s run from 10 to 20, so the value
		// is about 15.
		Assert.InRange(last, 14.9f, 15.1f);
		Assert.True(tween.isPlaying);
		Host.RunFrames(15);
		Assert.Equal(20f, finished);
		Assert.False(tween.isPlaying);
	}
}
