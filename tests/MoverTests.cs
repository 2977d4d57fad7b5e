/*
 * Checks four movement components on their own, each added to a bare GameObject built by Mover
 * with no game scene loaded. Each test sets public fields right after AddComponent, steps the
 * engine frame by frame while recording positions or angles, then asserts on the extremes with
 * tolerances, because one frame's step can overshoot a target.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MoverTests : FromEmptyScene
{
    static T Mover<T>(string name, float x, float y) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    [Fact]
    public void CirculateTurnsToItsTargetThenFlipsBackOrWraps()
    {
        // Both turn at the same speed towards 90 degrees; only flip has willFilp set.
        Circulate flip = Mover<Circulate>("flip", 0, 0), wrap = Mover<Circulate>("wrap", 0, 0);
        flip.speed = wrap.speed = 500;
        flip.targetRotation = wrap.targetRotation = 90;
        flip.willFilp = true;
        List<float> flips = new List<float>(), wraps = new List<float>();
        for (int i = 0; i < 20; i++)
        {
            Engine.Step();
            flips.Add(flip.transform.eulerAngles.z);
            wraps.Add(wrap.transform.eulerAngles.z);
        }
        // The peak can overshoot 90 by up to one frame's turn; after it the flipping mover turns
        // back about 30 degrees over three frames, while the wrapping one starts again near 0 on
        // the next frame.
        int top = flips.IndexOf(flips.Max());
        Assert.InRange(flips[top], 90, 101);
        Assert.InRange(flips[top + 3], flips[top] - 31, flips[top] - 29);
        top = wraps.IndexOf(wraps.Max());
        Assert.InRange(wraps[top], 90, 101);
        Assert.InRange(wraps[top + 1], 0, 11);
    }

    [Fact]
    public void ComeAndGoGoesBackAndForthOrRoundASquare()
    {
        // line moves back and forth along x between 0 and about 1; square, placed at y 5, goes
        // right and down by about 1 and returns, tracing a square.
        ComeAndGo line = Mover<ComeAndGo>("line", 0, 0), square = Mover<ComeAndGo>("square", 0, 5);
        line.speed = square.speed = 5;
        line.direction = square.direction = new Vector3(1, 0, 0);
        line.targetDistance = square.targetDistance = 1;
        square.isSquare = true;
        float lineLeft = 0, lineRight = 0, squareRight = 0, squareBottom = 5;
        for (int i = 0; i < 40; i++)
        {
            Engine.Step();
            lineLeft = System.Math.Min(lineLeft, line.transform.position.x);
            lineRight = System.Math.Max(lineRight, line.transform.position.x);
            squareRight = System.Math.Max(squareRight, square.transform.position.x);
            squareBottom = System.Math.Min(squareBottom, square.transform.position.y);
            // The line mover must never leave y 0.
            Assert.Equal(0, line.transform.position.y);
        }
        Assert.InRange(lineLeft, -0.15f, 0);
        Assert.InRange(lineRight, 0.95f, 1.15f);
        Assert.InRange(squareRight, 0.95f, 1.15f);
        Assert.InRange(squareBottom, 3.85f, 4.05f);
        // After 40 frames the square mover is back near its start at (0, 5).
        Assert.InRange(square.transform.position.x, -0.2f, 0.2f);
        Assert.InRange(square.transform.position.y, 4.8f, 5.2f);
    }

    [Fact]
    public void MoveInCircleKeepsToItsRadiusRoundWhereItWasPlaced()
    {
        // The circle is centred on its placement point (3, 0): every frame, the squared distance
        // from that point stays at about 4, the radius squared.
        MoveInCircle circle = Mover<MoveInCircle>("circle", 3, 0);
        circle.speed = 5;
        circle.radius = 2;
        for (int i = 0; i < 50; i++)
        {
            Engine.Step();
            Vector3 p = circle.transform.position;
            Assert.InRange((p.x - 3) * (p.x - 3) + p.y * p.y, 3.99f, 4.01f);
        }
        // After 50 frames it is at x 1, which is 3 − 2, the leftmost point of the circle.
        Assert.InRange(circle.transform.position.x, 1, 1.01f);
    }

    [Fact]
    public void MoveContainerCarriesItsChildrenAndIsDestroyedBelowItsLimit()
    {
        MoveContainer mover = Mover<MoveContainer>("mover", 0, 0);
        // The child is positioned before it is parented, so it keeps its world y of 1 and then
        // moves with the mover.
        GameObject child = new GameObject("child");
        child.transform.position = new Vector3(0, 1, 0);
        child.transform.parent = mover.transform;
        mover.direction = new Vector3(0, -1, 0);
        mover.speed = 5;
        mover.limit = new GameObject("limit").transform;
        mover.limit.position = new Vector3(0, -1, 0);
        // Five frames move the child down 0.5 (from 1 to about 0.5); by twelve frames the mover
        // has passed the limit at y −1 and has been destroyed together with its child.
        Frames(5);
        Assert.InRange(child.transform.position.y, 0.49f, 0.51f);
        Frames(7);
        Assert.Null(GameObject.Find("mover"));
        Assert.Null(GameObject.Find("child"));
    }
}
