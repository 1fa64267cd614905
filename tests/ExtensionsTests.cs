using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExtensionsTests
{
    [Fact]
    public void RandomFirstGivesAMatchOrDefault()
    {
        int[] numbers = { 1, 2, 3, 4 };

        Assert.Contains(numbers.RandomFirst(n => n % 2 == 0), new[] { 2, 4 });
        Assert.Equal(0, numbers.RandomFirst(n => n > 9));
    }

    [Fact]
    public void FirstIndexMatchCountsInEnumerationOrderOrGivesMinusOne()
    {
        string[] words = { "a", "bb", "cc" };

        Assert.Equal(1, words.FirstIndexMatch(w => w.Length == 2));
        Assert.Equal(-1, words.FirstIndexMatch(w => w.Length == 3));
    }
}
