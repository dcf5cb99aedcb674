// NodeCanvas tasks run once a frame as a graph runs them: the car timer and the Master Audio actions.
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using NodeCanvas.Tasks.MasterAudioIntegration;
using UnityEngine;
using Xunit;
using static NodeCanvas.Framework.Status;

/// <summary>
/// Tests NodeCanvas action tasks, the car timer and the Master Audio integration tasks, against an
/// audio setup built in the constructor. That setup has group A with variations v and w, group B
/// with v, playlist P named Drive with clips a, b and c, and playlist Q with q. xUnit makes a new
/// instance for each test, so every test starts from this setup. Do runs a task once per frame with
/// the car as agent until it stops returning Running.
/// </summary>
public class TaskTests : World
{
    MasterAudioGroup A, B;
    PlaylistController P, Q;
    Transform car;

    public TaskTests()
    {
        car = Make("Car").transform;
        GameObject ma = Add<MasterAudio>("MasterAudio").gameObject;
        A = Add<MasterAudioGroup>("A", ma);
        B = Add<MasterAudioGroup>("B", ma);
        A.variations.Add(new Variation { name = "v" });
        A.variations.Add(new Variation { name = "w" });
        B.variations.Add(new Variation { name = "v" });
        P = Add<PlaylistController>("P");
        P.playlistName = "Drive";
        P.clips.AddRange(new[] { "a", "b", "c" });
        Q = Add<PlaylistController>("Q");
        Q.clips.Add("q");
    }

    // Runs the task each frame until it ends.
    Status Do(ActionTask t)
    {
        Status s;
        // Stops after 50 frames, so a task that never ends returns Running instead of looping
        // forever.
        for (int n = 0; (s = t.ExecuteAction(car)) == Running && n < 50; n++) Engine.Frame();
        return s;
    }

    [Fact]
    public void Timer_CountsBlackboardTimeUpOrDown()
    {
        var up = new Car.AddTime { time = 1f };
        var down = new Car.AddTime { time = 1f, isAdd = false };
        for (int i = 0; i < 5; i++)
        {
            // The timer never ends on its own and returns Running on every call, even with no
            // agent.
            Assert.Equal(Running, up.ExecuteAction(null));
            down.ExecuteAction(null);
            Engine.Frame();
        }
        // Five calls move the value by 0.08 in total, 0.016 each: up goes from 1 to 1.08 and down
        // from 1 to 0.92.
        Assert.Equal(1.08f, up.time.value, 4);
        Assert.Equal(0.92f, down.time.value, 4);
    }

    [Fact]
    public void PlaySound_Plays2DOrAtOrOnTheAgent()
    {
        // Without a location the voice is 2D: it has no transform, keeps the given variation and
        // volume, and has pitch 1.
        Assert.Equal(Success, Do(new PlaySound { groupaName = "A", variationName = "w", useLocation = false, volume = 0.5f }));
        // The second call plays at the agent's position without following it and uses the fixed
        // pitch. It becomes A's second voice.
        Do(new PlaySound { groupaName = "A", variationName = "", useFixedPitch = true, fixedPitch = 2f });
        Do(new PlaySound { groupaName = "B", attachSound = true });
        Voice two = A.voices[0], at = A.voices[1], on = B.voices[0];
        Assert.True(two.transform == null && two.variation == "w" && two.volume == 0.5f && two.pitch == 1f);
        Assert.True(at.transform == car && !at.attached && at.pitch == 2f);
        Assert.True(on.transform == car && on.attached);
    }

    [Fact]
    public void GroupTasks_ActOnTheGroupOrOnAll()
    {
        var fade = new FadeGroup { soundGroup = A, volume = 0f, fadeTime = 0.09f };
        // The fade is still running after its first call and finishes within later frames. It
        // changes only A.
        Assert.Equal(Running, fade.ExecuteAction(car));
        Engine.Frame();
        Assert.Equal(Success, Do(fade));
        Assert.True(A.volume == 0f && B.volume == 1f);
        Do(new MuteGroup { allGroups = true });
        Do(new PauseGroup { allGroups = true });
        Do(new UnpauseGroup { soundGroup = B });
        Do(new SoloGroup { soundGroup = A });
        // Mute and pause reach both groups, unpause only B, and solo only A.
        Assert.True(A.isMuted && B.isMuted && A.isPaused && !B.isPaused && A.isSoloed);
        Do(new UnsoloGroup { allGroups = true });
        Assert.False(A.isSoloed);

        A.voices.Add(new Voice { variation = "v", transform = car });
        A.voices.Add(new Voice { variation = "w" });
        B.voices.Add(new Voice { variation = "v", transform = car });
        Do(new ChangeVariationPitch { soundGroup = A, variationName = "v", pitch = 2f });
        // Only A's v variation and its voice get pitch 2. The other voices keep their default
        // pitch of zero, so their sum stays 0.
        Assert.True(A.variations[0].pitch == 2f && A.voices[0].pitch == 2f && A.voices[1].pitch + B.voices[0].pitch == 0);
        Do(new StopTransformSound { soundGroup = A });
        // Only A's voice that has a transform is stopped; A's 2D voice and B's voice remain.
        Assert.True(A.voices.Count == 1 && B.voices.Count == 1);
        Do(new StopAllSoundsOf { allGroups = true });
        Assert.True(A.voices.Count + B.voices.Count == 0);
    }

    [Fact]
    public void MixerTasks_PauseStopAndMoveTheVolume()
    {
        A.voices.Add(new Voice());
        Do(new PauseMixer());
        Assert.True(A.isPaused && B.isPaused);
        Do(new UnpauseMixer());
        Assert.False(A.isPaused || B.isPaused);
        Do(new StopMixer());
        Assert.Empty(A.voices);

        var vol = new SetMasterMixerVolume { volume = 0f, time = 0.1f };
        vol.ExecuteAction(car);
        Engine.Frame();
        // One frame into the 0.1 s fade, the master volume has dropped from 1 to 0.8 and the task
        // is still running.
        Assert.Equal(Running, vol.ExecuteAction(car));
        Assert.Equal(0.8f, MasterAudio.MasterVolumeLevel, 4);
        Engine.Frame();
        Assert.Equal(Success, Do(vol));
        Assert.Equal(0f, MasterAudio.MasterVolumeLevel, 4);
    }

    [Fact]
    public void PlaylistTasks_PlayFadePauseStopAndMoveTheVolume()
    {
        Do(new StartPlaylistByName { playlistController = P, playlistName = "Drive" });
        Do(new PlayNextPlaylistClip { playlistController = P });
        // Starting Drive plays a, so the next clip is b.
        Assert.Equal("b", P.currentClip);
        Do(new PlayPlaylistClip { playlistController = P, clipName = "a" });
        Assert.Equal("a", P.currentClip);
        Do(new PlayRandomPlaylistClip { allPlaylists = true });
        // Q has only one clip, so a random pick over all playlists leaves it on q.
        Assert.Equal("q", Q.currentClip);
        Do(new PausePlaylist { allPlaylists = true });
        Do(new UnpausePlaylist { playlistController = Q });
        Assert.True(P.isPaused && !Q.isPaused);
        P.isMuted = Q.isMuted = true;
        Do(new UnmutePlaylist { allPlaylists = true });
        Assert.False(P.isMuted || Q.isMuted);
        Assert.Equal(Success, Do(new FadePlaylist { playlistController = P, volume = 0f, fadeTime = 0.09f }));
        Assert.True(P.volume == 0f && Q.volume == 1f);
        Do(new StopPlaylist { allPlaylists = true });
        // Stopping all playlists clears each current clip to null.
        Assert.True(P.currentClip == null && Q.currentClip == null);
        // With time zero, the volume change finishes in a single call.
        Assert.Equal(Success, Do(new SetMasterPlaylistVolume { volume = 0.5f, time = 0f }));
        Assert.Equal(0.5f, MasterAudio.PlaylistMasterVolume);
    }

    [Fact]
    public void CustomEventFires_TaskWithoutTargetFailsInInit()
    {
        Assert.Equal(Success, Do(new FireCustomEvent { customEventName = "Crash" }));
        Assert.Equal(new[] { "Crash" }, MasterAudio.FiredCustomEvents);
        // Neither a target nor the all flag is set, so both tasks fail and log an error naming the
        // missing choice.
        Assert.Equal(Failure, Do(new MuteGroup()));
        Assert.Equal(Failure, Do(new StopPlaylist()));
        Assert.True(Logged("Error: Mute Group None: Either check all allGroups"));
        Assert.True(Logged("Error: Stop Playlist None: Either check all AllPlaylists"));
    }
}
