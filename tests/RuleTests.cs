/*
 * Checks two rules directly, without a UnityPlayer: the arcade's tile-weight update, through a
 * subclass that exposes its arrays, and a sprite's timed actions under a hand-set game clock.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules underneath the screens: the tile weights and a sprite's timed actions.
/// </summary>
public class RuleTests
{
	class WeightedArcade : ArcadeMode
	{
		public int[] Counts { get { return m_iTypeCount; } }
		public int[] Chances { get { return m_iTypeChance; } }
	}
	
	[Fact]
	public void ChooseTileTypeCutsAQuarterOfAWeightDealtPastItsShare()
	{
		WeightedArcade arcade = new WeightedArcade();
		arcade.InitGameVariables();
		
		// Straight: 21 > 25 / 1.21 loses 6. Turn: 33 is not > 40 / 1.21. Cross speed: a weight of 3 stays.
		arcade.Counts[2] = 21;
		arcade.Counts[4] = 33;
		arcade.Chances[1] = 3;
		arcade.Counts[1] = 50;
		arcade.ChooseTileType();
		
		Assert.Equal(new int[] { 10, 3, 19, 10, 40, 10 }, arcade.Chances);
	}
	
	[Fact]
	public void QueuedActionWaitsForItsStartEndsOnItsTargetAndAMoveStartsWhereTheSpriteIs()
	{
		Time.time = 0f;
		PhantomSprite sprite = new PhantomSprite((PhantomTexture)null);
		sprite.SetMidPosition(0.1f, 0.1f);
		sprite.QueueMove(100f, new PhantomPoint(0.9f, 0.3f), 200f);
		// QueueRotation takes the duration before from and to: 70 ms, from 13.3 to 271.7.
		sprite.QueueRotation(100f, 70f, 13.3f, 271.7f);
		sprite.SetMidPosition(0.5f, 0.5f);
		
		Time.time = 0.099f;
		sprite.Update();
		Assert.Equal(0.5f, sprite.GetMidPosition().x);
		Assert.Equal(0f, sprite.GetRotation());
		
		// At 200 ms the move begins half done, from the 0.5, 0.5 the sprite holds then toward 0.9,
		// 0.3; the rotation's 70 ms are over, so it ends exactly on 271.7 and leaves the queue.
		Time.time = 0.2f;
		sprite.Update();
		Assert.Equal(0.7f, sprite.GetMidPosition().x, 0.0001f);
		Assert.Equal(0.4f, sprite.GetMidPosition().y, 0.0001f);
		Assert.Equal(271.7f, sprite.GetRotation());
		Assert.False(sprite.ActionsQueueEmpty());
		
		// At 317 ms the move's t clamps to 1, so it lands exactly on its target and the queue
		// empties.
		Time.time = 0.317f;
		sprite.Update();
		Assert.Equal(0.9f, sprite.GetMidPosition().x);
		Assert.Equal(0.3f, sprite.GetMidPosition().y);
		Assert.True(sprite.ActionsQueueEmpty());
	}
}
