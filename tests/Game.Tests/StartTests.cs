using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The project's own scripts, started on the stand-ins as the engine starts a scene.
public class StartTests
{
    [Fact]
    public void TextFadeMovesTheTextInAndFadesItInWhenEnabledThenPutsItBackAndHidesItWhenDisabled()
    {
        Engine.Reset();
        GameObject panel = new GameObject("panel");
        TextFade fade = panel.AddComponent<TextFade>();
        fade.textme = new GameObject("text");
        fade.textme.transform.position = new Vector3(0f, 1.5f, 0f);
        TextMesh text = fade.textme.AddComponent<TextMesh>();
        Engine.StartScene();
        Assert.Equal(-0.675f, fade.textme.transform.position.x, 4);
        Assert.Equal(0f, text.color.a);

        Engine.Run(0.25f);
        Assert.InRange(fade.textme.transform.position.x, -0.674f, -0.001f);
        Assert.InRange(text.color.a, 0.01f, 0.99f);

        Engine.Run(0.3f);
        Assert.Equal(new Vector3(0f, 1.5f, 0f), fade.textme.transform.position);
        Assert.Equal(1f, text.color.a);

        panel.SetActive(false);
        Assert.Equal(new Vector3(0f, 1.5f, 0f), fade.textme.transform.position);
        Assert.False(fade.textme.activeSelf);
    }

    [Fact]
    public void ContainerFadeFadesItsRenderersAndTextsOutAndDeactivatesItself7AndAHalfSecondsAfterEnabled()
    {
        Engine.Reset();
        GameObject container = new GameObject("container");
        GameObject icon = new GameObject("icon");
        icon.transform.SetParent(container.transform);
        SpriteRenderer sprite = icon.AddComponent<SpriteRenderer>();
        sprite.color = new Color(1f, 1f, 1f, 0f);
        GameObject label = new GameObject("label");
        label.transform.SetParent(container.transform);
        TextMesh text = label.AddComponent<TextMesh>();
        container.AddComponent<ContainerFade>();
        Engine.StartScene();

        Engine.Run(6.9f);
        Assert.True(container.activeSelf);
        Assert.Equal(1f, sprite.color.a);
        Assert.Equal(1f, text.color.a);

        Engine.Run(0.35f);
        Assert.InRange(sprite.color.a, 0.01f, 0.99f);
        Assert.InRange(text.color.a, 0.01f, 0.99f);

        Engine.Run(0.35f);
        Assert.False(container.activeSelf);
        Assert.Equal(0f, sprite.color.a);
        Assert.Equal(0f, text.color.a);
    }

    [Fact]
    public void ItemAndPriceDatabasesFillOnStartWith837EntriesIndexedById()
    {
        Engine.Reset();
        GameObject databases = new GameObject("databases");
        itemsDatabase2 items = databases.AddComponent<itemsDatabase2>();
        prices priceList = databases.AddComponent<prices>();
        Engine.StartScene();
        Engine.Frame();

        Assert.Equal(837, items.WeaponsDatabase.Count);
        Assert.Equal(837, priceList.PricesDatabase.Count);
        for (int i = 0; i < 837; i++)
        {
            Assert.Equal(i, items.WeaponsDatabase[i].id);
            Assert.Equal(i, priceList.PricesDatabase[i].id);
        }
    }
}
