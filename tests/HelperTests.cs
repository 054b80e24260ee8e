using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void TimeStringsLeaveOutZeroPartsOrCountTotalsUpToTheFidelity()
	{
		// 90061.5 s is 86400 + 3600 + 60 + 1.5, so each unit shows 1 and the half second is
		// dropped; 3605 s has no minutes and so no minute part; a negative time gives an empty
		// string.
		Assert.Equal("1d 1h 1m 1s", StringUtils.GetFormattedTimeString(90061.5));
		Assert.Equal("1h 5s", StringUtils.GetFormattedTimeString(3605));
		Assert.Equal(string.Empty, StringUtils.GetFormattedTimeString(-1));
		// With a fidelity the result has that many parts: 93784 s is 1 day, 2 hours and 184 s cut
		// to two parts, while 3605 s with three parts keeps the zero minutes.
		Assert.Equal("1d 2hrs", StringUtils.GetFormattedTimeStringWithFidelity(93784, 2));
		Assert.Equal("1hrs 0min 5sec", StringUtils.GetFormattedTimeStringWithFidelity(3605, 3));
		StringBuilder builder = new StringBuilder("text");
		StringUtils.Clear(builder);
		Assert.Equal(0, builder.Length);
	}

	[Fact]
	public void MathUtilsRoundsChecksRangesAndInterpolates()
	{
		Assert.Equal(3.14f, MathUtils.Round(3.14159f, 2));
		Assert.True(new[] { 1, 2 }.IndexWithinRange(1));
		Assert.False(new List<int> { 1, 2 }.IndexWithinRange(2));
		Assert.Equal(new Vector3(2.0f, 0.0f, -2.0f), MathUtils.UnclampedVectorLerp(Vector3.zero, new Vector3(1.0f, 0.0f, -1.0f), 2.0f));
		// Odd count: sorted 1, 3, 5 gives the middle 3; even count: sorted 1, 2, 3, 4 gives the
		// mean of 2 and 3.
		Assert.Equal(3.0f, MathUtils.Median(new[] { 5.0f, 1.0f, 3.0f }));
		Assert.Equal(2.5f, MathUtils.Median(new[] { 4.0f, 1.0f, 3.0f, 2.0f }));
	}

	[Fact]
	public void WeightedPicksNeverRepeatAndSkipWeightlessItems()
	{
		string[] items = { "a", "b", "c", "d" };
		// The weight function gives c 0 and the others their index plus one (1, 2 and 4), so three
		// picks must be exactly a, b and d in some order; fifty runs cover many random draws.
		for (int i = 0; i < 50; i++)
		{
			string[] picked = MathUtils.GetWeightedRandomItemsFromArray(items, 3, (item, index) => item == "c" ? 0.0f : index + 1.0f);
			Assert.Equal(new[] { "a", "b", "d" }, picked.OrderBy(item => item));
		}
	}

	[Fact]
	public void LinesIntersectOnlyWhenCoplanarAndWithinTheFirstSegment()
	{
		Assert.True(MathUtils.LineLineIntersection(new Vector3(4.0f, 0.0f, 0.0f), Vector3.zero, Vector3.up, new Vector3(2.0f, -1.0f, 0.0f), out Vector3 hit));
		Assert.Equal(new Vector3(2.0f, 0.0f, 0.0f), hit);
		// Only the first argument differs from the call above, so the hit at (2,0,0) must fall
		// outside the first segment when it reaches (1,0,0); the next call lifts the last vector
		// out of the plane.
		Assert.False(MathUtils.LineLineIntersection(new Vector3(1.0f, 0.0f, 0.0f), Vector3.zero, Vector3.up, new Vector3(2.0f, -1.0f, 0.0f), out hit));
		Assert.False(MathUtils.LineLineIntersection(new Vector3(4.0f, 0.0f, 0.0f), Vector3.zero, Vector3.up, new Vector3(2.0f, -1.0f, 1.0f), out hit));
	}

	[Fact]
	public void APrismMeshHasSixVerticesEightTrianglesAndItsPivot()
	{
		// The arguments 2, 4 and 1 give bounds of size (2,1,4) around the pivot; 24 indices make
		// eight triangles, and the first vertex sits at z = -2, half of 4.
		Mesh mesh = GeometryUtils.GeneratePrismMesh(2.0f, 4.0f, 1.0f, new Vector3(0.0f, 0.5f, 0.0f));
		Assert.Equal(6, mesh.vertices.Length);
		Assert.Equal(24, mesh.triangles.Length);
		Assert.Equal(new Vector3(0.0f, 0.0f, -2.0f), mesh.vertices[0]);
		Assert.Equal(new Bounds(new Vector3(0.0f, 0.5f, 0.0f), new Vector3(2.0f, 1.0f, 4.0f)), mesh.bounds);
		Assert.Equal(6, mesh.normals.Length);
	}

	[Fact]
	public void ArraysGrowShrinkResizeAndShuffle()
	{
		int[] source = { 1, 2, 3 };
		Assert.Equal(new[] { 1, 2, 3, 9, 9 }, ArrayUtils.CreateExpanded(source, 2, 9));
		// Shrinking by more than the length gives an empty array; resizing to the current length
		// returns the same instance, not a copy.
		Assert.Empty(ArrayUtils.Shrink(source, 5));
		Assert.Equal(new[] { 1 }, ArrayUtils.Resize(source, 1, 0));
		Assert.Same(source, ArrayUtils.Resize(source, 3, 0));
		int[] shuffled = Enumerable.Range(0, 20).ToArray();
		ArrayUtils.Shuffle(shuffled);
		Assert.Equal(Enumerable.Range(0, 20), shuffled.OrderBy(value => value));
	}

	[Fact]
	public void ListsAndDictionariesGiveTheirOwnItems()
	{
		List<string> list = new List<string> { "x", "y", "z" };
		Assert.Contains(ListUtils.GetRandom(list), list);
		string extracted = ListUtils.ExtractRandom(list);
		Assert.Equal(2, list.Count);
		Assert.DoesNotContain(extracted, list);

		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		dictionary.AddOrUpdate("a", 1);
		dictionary.AddOrUpdate("a", 2);
		dictionary.AddOrUpdate("b", 3);
		Assert.Equal(2, DictionaryUtils.GetValueOrDefault(dictionary, "a", 0));
		Assert.Equal(7, DictionaryUtils.GetValueOrDefault(dictionary, "c", 7));
		Assert.All(DictionaryUtils.GetRandomValues(dictionary).Take(20), value => Assert.Contains(value, new[] { 2, 3 }));
	}

	[Fact]
	public void CardinalDirectionsAndDisabledColliderBounds()
	{
		Assert.Equal(Vector2.left, VectorUtils.GetVectorForCardinalDirection(VectorUtils.CardinalDirection.LEFT));
		Assert.Equal(Vector2.down, VectorUtils.GetVectorForCardinalDirection(VectorUtils.CardinalDirection.DOWN));
		Assert.Equal(Vector2.zero, VectorUtils.GetVectorForCardinalDirection((VectorUtils.CardinalDirection)7));

		// The stub's Collider.bounds is an empty box while disabled, so expecting the box at the
		// position with size one shows GetBounds gives the real box, and the last check shows it
		// leaves enabled off.
		BoxCollider collider = new GameObject("Disabled").AddComponent<BoxCollider>();
		collider.transform.position = new Vector3(1.0f, 2.0f, 3.0f);
		collider.enabled = false;
		Assert.Equal(new Bounds(new Vector3(1.0f, 2.0f, 3.0f), Vector3.one), collider.GetBounds());
		Assert.False(collider.enabled);
	}

	[Fact]
	public void MaybeHoldsNoNullAndChainsOnlyPresentValues()
	{
		Assert.False(Maybe<string>.Some(null).HasValue());
		Assert.Equal(Maybe<int>.Some(3), Maybe<int>.Some(3));
		Assert.True(Maybe<string>.None() == default(Maybe<string>));
		Assert.Equal("fallback", Maybe<string>.None().GetValueOrDefault("fallback"));
		Assert.Equal(4, "four".ToMaybe().Select(text => text.Length).GetValue());
		Assert.Equal("none", Maybe<string>.None().Match(text => text, () => "none"));
		System.Func<string, string> toNull = text => null;
		System.Func<string, Maybe<string>> wrap = text => text.ToMaybe();
		Assert.False("text".ToMaybe().Then(toNull).HasValue());
		Assert.False(Maybe<string>.None().Then(wrap).HasValue());
		// Then on a null reference gives the result type's default, 0 for int.
		Assert.Equal(0, ((string)null).Then(text => text.Length));
	}

	[Fact]
	public void AFailedAssertThrowsWithTheCallerOnTop()
	{
		LogUtils.Assert(true, "fine");
		LogUtils.OverrideException thrown = Assert.Throws<LogUtils.OverrideException>(() => LogUtils.Assert(false, "broken"));
		Assert.Equal("broken", thrown.Message);
		// The trace must not name LogUtils.Assert, so the thrown exception's stack trace begins at
		// the calling code.
		Assert.DoesNotContain("LogUtils.Assert", thrown.StackTrace);
	}
}
