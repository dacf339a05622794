/*
 * Checks that two RandomGenerator instances with the same seed give the same sequence, that
 * Range(0, 100) stays within 0 to 99, and that its first value equals System.Random's with that
 * seed.
 */
using CommonLib;
using Xunit;

namespace BeatThemAll.Tests
{
    public class CommonLibTests
    {
        [Fact]
        public void RandomGenerator_repeats_its_sequence_for_a_seed_and_stays_in_range()
        {
            var a = new RandomGenerator(7);
            var b = new RandomGenerator(7);
            for (var i = 0; i < 100; i++)
            {
                var roll = a.Range(0, 100);
                Assert.Equal(roll, b.Range(0, 100));
                Assert.InRange(roll, 0, 99);
            }
            Assert.Equal(new System.Random(7).Next(0, 100), new RandomGenerator(7).Range(0, 100));
        }
    }
}
