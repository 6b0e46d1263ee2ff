/*
 * xUnit tests that each load a fresh scene through Program.Load in the field initializer and drive
 * it with 0.02-second frames. Round steps one frame, starts a game, runs the given seconds and
 * returns the first cloned item. They check the best-score display, the five-second room view,
 * falling items, swipe scoring against the current room, and that game over keeps the higher best.
 * PlayerPrefs, Time.timeScale and the Controller statics persist between tests, so each test sets
 * the ones it checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Tests
{
    Controller controller = Program.Load();

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static void Frames(float seconds)
    {
        // Runs about seconds / 0.02 frames, and rounding in t can add one more. Frames(0.02f) runs
        // exactly one.
        for (float t = 0; t < seconds; t += 0.02f)
            Engine.Frame(0.02f);
    }

    GameObject Round(float seconds = 5.1f)
    {
        Frames(0.02f);
        controller.StartGame();
        Frames(seconds);
        return Engine.scene.Find(g => g.name == "item(Clone)");
    }

    [Fact]
    public void MenuShowsBest()
    {
        PlayerPrefs.SetInt("hss", 42);
        // Set above 1 so the assertion below can show that the menu lowers it.
        Time.timeScale = 2;
        Frames(0.02f);
        Assert.Equal("000042", Text("ob4"));
        Assert.False(controller.ob5.activeSelf || controller.ob6.activeSelf || controller.ob7.activeSelf || Time.timeScale > 1);
    }

    [Fact]
    public void RoomShowsFor5Seconds()
    {
        Round(0.02f);
        var room = GameObject.Find("room(Clone)");
        // The child's first character is a digit from 1 to 4, and subtracting '0' turns it into
        // the room number.
        Assert.Equal(Controller.currentRoom, room.transform.GetChild(0).gameObject.name[0] - '0');
        Frames(5.1f);
        Assert.DoesNotContain(room, Engine.scene);
        Assert.True(!controller.ob4.activeSelf && !controller.ob5.activeSelf && controller.ob7.activeSelf);
    }

    [Fact]
    public void ItemsDrop()
    {
        var item = Round();
        Assert.Single(item.transform.children);
        Frames(1.6f);
        Assert.InRange(Engine.scene.FindLast(g => g.name == "item(Clone)").transform.position.y, 6, 7);
    }

    [Theory]
    [InlineData(0.3f, 0, 0, 1, 3)]
    [InlineData(-0.3f, 1, 0, 1, 3)]
    [InlineData(0.3f, 1, 2, 1, 2)]
    [InlineData(-0.3f, 0, 0, 0, 2)]
    [InlineData(3, 0, 2, 2, 2)]
    public void SwipedItemsAreSorted(float dx, int otherRoom, int score, int newScore, int lives)
    {
        var item = Round();
        // The digit minus '1' gives 0 to 3, and otherRoom shifts it, wrapping 4 back to 1. For
        // example, 3item12 with otherRoom 1 gives (2 + 1) % 4 + 1 = 4, while otherRoom 0 keeps the
        // item's own room.
        Controller.currentRoom = (item.transform.GetChild(0).gameObject.name[0] - '1' + otherRoom) % 4 + 1;
        Controller.currentGameScore = score;
        Program.Swipe(item, dx);
        Program.Swipe(item, -dx);
        Frames(1.8f);
        Assert.Equal(newScore, Controller.currentGameScore);
        Assert.Equal(lives.ToString(), Text("lives"));
        // The sound is expected only for the short 0.3 swipes, not for dx 3.
        Assert.Equal(dx < 1, item.GetComponent<MoveComponent>().mySound.isPlaying);
    }

    [Theory]
    [InlineData(5, "000005")]
    [InlineData(1, "000002")]
    public void GameOverKeepsHigherBest(int score, string best)
    {
        PlayerPrefs.SetInt("hss", 2);
        Round();
        Assert.True(Time.timeScale > 1);
        Controller.currentGameScore = score;
        // With tries at zero, two frames are expected to end the game and remove the Controller.
        Controller.tries = 0;
        Frames(0.04f);
        Assert.DoesNotContain(controller.gameObject, Engine.scene);
        Assert.Equal(best, Text("ob4"));
    }
}
