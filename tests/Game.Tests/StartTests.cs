using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The project's own scripts, started on the stand-ins as the engine starts a scene.
public class StartTests
{
    [Fact]
    public void APickSlidesAndFadesTheCaseInfoTextInAndASpinsInfoFadesOutAndHidesItself7AndAHalfSecondsAfter()
    {
        var game = new Play();
        GameObject info = game.Handler.caseInfoText, container = game.Handler.containerInfo;
        TextMesh text = info.GetComponent<TextMesh>(), containerText = container.GetComponentsInChildren<TextMesh>(true)[0];
        SpriteRenderer sprite = container.GetComponentsInChildren<SpriteRenderer>(true)[0];
        Assert.False(container.activeSelf);
        Assert.Equal(1, game.Handler.startButtonText.GetComponent<MeshRenderer>().sortingOrder);

        game.Tap("selectCaseCaseIcon");
        game.Wait(0.5f);
        game.Tap("case1");
        // Just after the pick, the text is partway through its slide from the left and its fade
        // in.
        Assert.InRange(info.transform.position.x, -0.674f, -0.001f);
        Assert.InRange(text.color.a, 0.01f, 0.99f);
        game.Wait(0.5f);
        Assert.Equal(Vector3.zero, info.transform.position);
        Assert.Equal(1f, text.color.a);

        game.Tap("startButton");
        Assert.False(info.activeSelf);
        Assert.True(container.activeSelf);
        // Timeline from the spin: fully opaque at 6.8 s, mid-fade at 7.15 s, and hidden with zero
        // alpha at 7.55 s, after the 7.5 s mark.
        game.Wait(6.8f);
        Assert.Equal((1f, 1f), (sprite.color.a, containerText.color.a));
        game.Wait(0.35f);
        Assert.InRange(sprite.color.a, 0.01f, 0.99f);
        Assert.InRange(containerText.color.a, 0.01f, 0.99f);
        game.Wait(0.4f);
        Assert.False(container.activeSelf);
        Assert.Equal((0f, 0f), (sprite.color.a, containerText.color.a));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ItemAndPriceDatabasesFillOnStartWith837EntriesIndexedById()
    {
        // A fresh world, so only these two components start before the one frame runs.
        Engine.Reset();
        GameObject databases = new GameObject("databases");
        itemsDatabase2 items = databases.AddComponent<itemsDatabase2>();
        prices priceList = databases.AddComponent<prices>();
        Engine.StartScene();
        Engine.Frame();

        Assert.Equal(837, items.WeaponsDatabase.Count);
        Assert.Equal(837, priceList.PricesDatabase.Count);
        // Each entry's id must equal its index, which is what lets code look up a skin or price by
        // id.
        for (int i = 0; i < 837; i++)
        {
            Assert.Equal(i, items.WeaponsDatabase[i].id);
            Assert.Equal(i, priceList.PricesDatabase[i].id);
        }
    }
}
