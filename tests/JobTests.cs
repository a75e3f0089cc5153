using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static frame loop, run one at a time.
public class JobTests {
    /// <summary>
    /// A sixteenth of a second is exact in binary, so the running time in Play adds up without
    /// rounding: Play(1) is exactly 16 frames and Play(2.25f) is 36.
    /// </summary>
    const float Frame = 0.0625f;

    static void Play(float seconds) {
        // Runs frames while the played time is below the span, so a span that is not a multiple of
        // Frame rounds up to the next whole frame.
        for (float time = 0; time < seconds; time += Frame)
            MonoBehaviour.PlayFrame(Frame);
    }

    [Fact]
    public void RotatorTurnsBySpeedDegreesASecond() {
        Rotator rotator = new Rotator();
        Play(1);
        Assert.Equal(100, rotator.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void RotateBoxEasesAFurther90AfterEachWait() {
        RotateBox box = new RotateBox();
        Play(2);
        // The box holds at 0 through the first two seconds; each later two-second span expects the
        // angle at or just short of the next multiple of 90.
        Assert.Equal(0, box.transform.eulerAngles.z);
        Play(2);
        Assert.InRange(box.transform.eulerAngles.z, 88, 90);
        Play(2);
        Assert.InRange(box.transform.eulerAngles.z, 178, 180);
    }

    [Fact]
    public void SawSpinsAndHeadsForPosAThenPausesAndHeadsForPosB() {
        Saw saw = new Saw { Move = true, Horizontal = true, ChangePos = new Vector2(1, 0), speed = 1 };
        Saw up = new Saw { Move = true, Rotate = false, ChangePos = new Vector2(0, 1), speed = 1 };
        Play(0.5f);
        Assert.Equal(200, saw.transform.eulerAngles.z, 3);
        Assert.Equal(-0.5f, saw.transform.position.x, 3);
        Assert.Equal(0, up.transform.eulerAngles.z);
        Assert.Equal(0.5f, up.transform.position.y, 3);
        Play(1);
        Assert.Equal(-1, saw.transform.position.x, 3);
        Play(0.5f);
        Assert.Equal(-0.5f, saw.transform.position.x, 3);
    }

    [Fact]
    public void SawInversHeadsForPosBFirstAndFirstWaitDelaysTheStart() {
        Saw invers = new Saw { Move = true, Horizontal = true, Invers = true, ChangePos = new Vector2(1, 0), speed = 1 };
        Saw late = new Saw { Move = true, Horizontal = true, FirstWait = 1, ChangePos = new Vector2(1, 0), speed = 1 };
        Play(0.5f);
        Assert.Equal(0.5f, invers.transform.position.x, 3);
        Assert.Equal(0, late.transform.position.x);
        Play(1);
        Assert.Equal(-0.5f, late.transform.position.x, 3);
    }

    static PivotBox PivotWithBox() {
        PivotBox pivot = new PivotBox();
        pivot.transform.parent = new Transform();
        pivot.Box = new Transform();
        // The box is placed before it is parented, and the parent setter leaves a child where it
        // stands, so it sits one unit along x from the pivot at the origin.
        pivot.Box.position = new Vector3(1, 0, 0);
        pivot.Box.parent = pivot.transform;
        return pivot;
    }

    [Fact]
    public void PivotBoxTurnsAndShiftsWithoutCarryingBoxThenTurnsBackAndAgain() {
        PivotBox pivot = PivotWithBox();
        pivot.LoopNumber = 1;
        Play(2.25f);
        Assert.Equal(90, pivot.transform.eulerAngles.z);
        Assert.Equal(0.6f, pivot.transform.position.y, 3);
        Assert.Same(pivot.transform, pivot.Box.parent);
        // A quarter turn about the origin takes (1, 0) to (0, 1). The box keeps y 1 while the
        // pivot has moved to 0.6, so the shift did not carry it.
        Assert.Equal(0, pivot.Box.position.x, 3);
        Assert.Equal(1, pivot.Box.position.y, 3);
        Play(3.25f);
        Assert.True(pivot.Down);
        Assert.InRange(pivot.transform.eulerAngles.z, 90, 110);
        Assert.Equal(0.6f, pivot.transform.position.y, 3);
        Play(2);
        Assert.False(pivot.Down);
        Assert.InRange(pivot.transform.eulerAngles.z, 135, 180);
        Assert.Equal(0.6f, pivot.transform.position.y, 3);
    }

    [Fact]
    public void PivotBoxRightFlipsTheShiftAndDownStartsInTheSecondPhase() {
        PivotBox right = PivotWithBox();
        right.Right = true;
        PivotBox down = PivotWithBox();
        down.Down = true;
        Play(2.25f);
        Assert.Equal(90, right.transform.eulerAngles.z);
        Assert.Equal(-0.6f, right.transform.position.y, 3);
        Assert.Equal(270, down.transform.eulerAngles.z);
        Assert.Equal(-0.6f, down.transform.position.y, 3);
    }

    [Fact]
    public void PivotBoxWithNoBoxEasesToItsFirstTurnAndStops() {
        PivotBox pivot = new PivotBox();
        Play(6);
        // With no box given, the pivot is expected to settle within a tenth of a degree of 90 and
        // to stay at y 0.
        Assert.Equal(90, pivot.transform.eulerAngles.z, 1);
        Assert.Equal(0, pivot.transform.position.y);
    }
}
