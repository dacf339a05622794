using CommonLib;
using Xunit;

namespace BeatThemAll.Tests
{
    public class CommonLibTests
    {
        [Fact]
        public void Fix_arithmetic_mixes_fix_int_and_float_operands()
        {
            Fix half = 0.5f;
            Fix three = 3;
            Assert.Equal(fix.ONE, new Fix(1).value);
            Assert.Equal(3.5f, (three + half).FloatValue);
            Assert.Equal(1.5f, (three * half).FloatValue);
            Assert.Equal(6f, (three / half).FloatValue);
            Assert.Equal(2.5f, (three - 0.5f).FloatValue);
            Assert.Equal(1f, (4 - three).FloatValue);
            Assert.Equal(0.75f, (three / 4).FloatValue);
            Assert.Equal(-1.5f, (-three * half).FloatValue);
            Assert.Equal(127.5, (half * 255.0).ToDouble());
            var life = (Fix)10;
            life.Add(-15, true);
            Assert.Equal(Fix.Zero, life);
        }

        [Fact]
        public void Fix_converts_both_ways_and_compares()
        {
            Assert.Equal(2, (int)(Fix)2.75);
            Assert.Equal(-2, ((Fix)(-1.5)).ToInt);
            Assert.Equal(0.25f, (float)(Fix)0.25);
            Assert.Equal((byte)200, (byte)(Fix)200);
            Assert.True(Fix.Abs(-(Fix)1.5) < 2);
            Assert.True((Fix)2.5 > 2.4f);
            Assert.True((Fix)0.5f == 0.5f);
            Assert.True(Fix.OneHalf != default(Fix));
            Assert.Equal(Fix._2, Fix.Max(1, Fix._2));
            // The camera rounds the raw value up to the next multiple of 10.
            var tmp = new Fix(1234L);
            Assert.Equal(1240L, new Fix(tmp.value + 10 - tmp.value % 10).value);
        }

        [Fact]
        public void FixVec3_constructors_assign_and_lerp_moves_in_place()
        {
            var position = new FixVec3(10, 20, 0);
            var lifted = position + new FixVec3(0, 0, (Fix)1.5);
            Assert.Equal(new FixVec3(new FixVec2(10, 20), (Fix)1.5), lifted);
            var levelSpace = (position * Fix.point_zero_one_five).xy;
            Assert.Equal(0.15, levelSpace.x.ToDouble(), 3);
            Assert.Equal(0.3, levelSpace.y.ToDouble(), 3);
            Assert.Equal(new FixVec3(3, 4, 0) * (Fix)(1.0 / 5), new FixVec3(3, 4, 0).Normalized);
            position.lerp(new FixVec3(20, 40, 8), Fix.OneHalf, Fix.Zero);
            Assert.Equal(new FixVec3(15, 30, 0), position);
            Assert.Equal(FixVec3.zero + FixVec3.up, FixVec3.UnitZ);
            Assert.Equal(new Vec3(1f, 2f, 3f), new Vec3(new FixVec3(1, 2, 3)));
        }

        [Fact]
        public void Boxes_hold_min_and_max_and_move()
        {
            var hit = new FixBoundingBox3d_s(-2, -3, -1, 2, 3, 1);
            Assert.Equal((Fix)4, hit.Width);
            hit.translate(new FixVec3(10, 0, 0));
            Assert.Equal(new FixVec3(10, 0, 0), hit.Center);
            var hurt = new FixBoundingBox3d_s(4, 6, 1, 2, 3);
            Assert.Equal(new FixVec3(5, 8, 3), hurt.max);

            var camera = new BoundingBox2d_s((Fix)(-240), (Fix)(-135), (Fix)240, (Fix)135);
            Assert.Equal(480f, camera.Width);
            Assert.Equal(270f, camera.Height);
            var lowered = camera.Translated(0, -camera.Height / 2);
            Assert.True(lowered.Bottom < camera.Bottom);
            Assert.True(camera.contains(new Vec2(0f, 0f)));

            var ellipse = new FixEllipse_s(1, 2, 3, 4);
            Assert.Equal(new FixVec2(3, 4), ellipse.radius);
            var rect = new IntRect_s(1, 2, 3, 4);
            Assert.Equal(new IntVec2(4, 6), rect.max);
            Assert.Equal(IntVec2.one, new IntVec2(1, 1));
        }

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

        [Fact]
        public void ListOfStruct_adds_and_clears()
        {
            var list = new ListOfStruct<FixVec2>();
            var item = new FixVec2(1, 2);
            list.add(item);
            list.add(ref item);
            Assert.Equal(2, list.Count);
            Assert.Equal(item, list.Array[1]);
            list.clear();
            Assert.True(list.IsEmpty);
        }
    }
}
