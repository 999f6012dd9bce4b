/*
 * Checks three menu scripts that share static state. The gun menu wraps _gameControl.gunNum,
 * AutoType types a title one letter at a time, and thisObj items react to gunNum and
 * _gunMenu.right. The constructor's Scene.New restores those statics before each test, so a value
 * set in one test never reaches the next.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() { Scene.New(); }

	[Fact]
	public void GunMenuWrapsAtBothEnds()
	{
		_gunMenu menu = Scene.Add<_gunMenu>("gunMenu");
		// With elements at 4 the range runs 1 to 4. gunPlus from 4 wraps to 1 and sets right;
		// gunMinus from 1 wraps back to 4 and clears it.
		menu.elements = 4;
		_gameControl.gunNum = 4;
		menu.gunPlus();
		Assert.Equal(1, _gameControl.gunNum);
		Assert.True(_gunMenu.right);
		menu.gunMinus();
		Assert.Equal(4, _gameControl.gunNum);
		Assert.False(_gunMenu.right);
	}

	[Fact]
	public void AutoTypeTypesOneLetterPerFrameAndPause()
	{
		GameObject title = MainScene.Obj("title");
		title.AddComponent<GUIText>().text = "MENU";
		AudioSource audio = title.AddComponent<AudioSource>();
		AutoType type = title.AddComponent<AutoType>();
		type.sound = Scene.Clip("key");
		// At 0.12 s a letter, the first frame shows "M". After 0.2 s only one more letter has
		// come, giving "ME". By 0.6 s all four show, and the key clip has played once per letter.
		type.letterPause = 0.12f;
		Engine.Frame();
		Assert.Equal("M", title.GetComponent<GUIText>().text);
		Engine.Run(0.2f);
		Assert.Equal("ME", title.GetComponent<GUIText>().text);
		Engine.Run(0.4f);
		Assert.Equal("MENU", title.GetComponent<GUIText>().text);
		Assert.Equal(4, audio.playCount);
		Assert.Equal("key", audio.lastPlayed.name);
	}

	[Fact]
	public void CarouselItemShowsItsNumberAndHidesItsNeighbours()
	{
		Scene.Add<AudioSource>("ClipAudio");
		thisObj[] items = new thisObj[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject item = MainScene.Obj("" + (i + 1));
			item.AddComponent<SpriteRenderer>();
			item.AddComponent<Animator>();
			items[i] = item.AddComponent<thisObj>();
			items[i].NumObj = i + 1;
			items[i].TextObj = MainScene.Obj("text" + (i + 1), item);
			items[i].TextObj.AddComponent<Animator>();
		}
		// gunNum 2 with right set picks item 2: it animates in and shows its text, item 3 exits
		// and item 1 goes out. After 0.25 s only item 2 is still drawn.
		_gameControl.gunNum = 2;
		_gunMenu.right = true;
		Engine.Frame();
		Assert.True(items[1].GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("in", items[1].GetComponent<Animator>().state);
		Assert.True(items[1].TextObj.activeInHierarchy);
		Assert.Equal("exit", items[2].GetComponent<Animator>().state);
		Assert.Equal("out", items[0].GetComponent<Animator>().state);
		Assert.False(items[0].TextObj.activeInHierarchy);
		Engine.Run(0.25f);
		Assert.False(items[0].GetComponent<SpriteRenderer>().enabled);
		Assert.False(items[2].GetComponent<SpriteRenderer>().enabled);
		Assert.True(items[1].GetComponent<SpriteRenderer>().enabled);
		Engine.Run(0.5f);
		Assert.Equal("txtanim", items[1].TextObj.GetComponent<Animator>().state);
	}
}
