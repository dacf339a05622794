using System;
using System.Collections.Generic;
using CommonLib;
using Math = System.Math;

namespace BeatThemAll.Gameplay
{
	/// <summary>Fixed simulation step: 60 updates per second.</summary>
	public static class RenderTimeStep
	{
		public static readonly Fix fix_seconds = Fix.frameOne;
		/// <summary>Real time per simulated step, 1 at full speed.</summary>
		public static double time_factor = 1.0;
	}

	public static class StringId
	{
		/// <summary>No string: marks an empty slot.</summary>
		public const int none = -1;
	}

	/// <summary>Depth to draw order: lower is in front, so further up the ground is behind.</summary>
	public static class Screen
	{
		/// <summary>How visible the screen content is, from 0 (faded out) to 1.</summary>
		public static float visibility = 1f;

		public static float calculate_draw_order(float y) => y;

		public static float calculate_draw_order(Fix y) => y.FloatValue;
	}

	/// <summary>Palette shader parameters set around a draw.</summary>
	public sealed class PalShader
	{
		public static readonly PalShader instance = new PalShader();

		public FixVec3 cameraPosition;
		public FixVec3 worldPosition;

		public void set_world_position(FixVec3 camera, FixVec3 position)
		{
			cameraPosition = camera;
			worldPosition = position;
		}

		/// <summary>Back to no world position.</summary>
		public void raz()
		{
			cameraPosition = FixVec3.zero;
			worldPosition = FixVec3.zero;
		}
	}

	/// <summary>The rectangle of the world that is drawn.</summary>
	public sealed class RenderScissor
	{
		public static readonly RenderScissor instance = new RenderScissor();

		public DrawingRect_s world_desired_drawing_rect;

		public struct DrawingRect_s
		{
			public FixVec2 offset;

			/// <summary>Moves the rectangle by o; returns the edges' shifts (left, right, up, down).</summary>
			public (Fix x, Fix y, Fix width, Fix height) SetOffset(FixVec2 o)
			{
				offset = o;
				return (o.x, o.x, o.y, o.y);
			}
		}
	}

	public static class DisplayMatrixExtensions
	{
		/// <summary>The display matrix is the identity: points are already on screen.</summary>
		public static Vec2 TransformDownOrigFactorInca(this Matrix4x4 matrix, Vec2 point, bool down) => point;

		public static FixVec2 TransformRTInca(this FixVec2 point) => point;
	}

	/// <summary>Turns a collision box into a collision zone.</summary>
	public static class rectangle_drawstyle
	{
		public static Zone_s zone_from_colrect_cooldown(FixBoundingBox2d_s box)
		{
			return new Zone_s
			{
				pointArray = new FixVec2[]
				{
					box.min,
					new FixVec2(box.max.x, box.min.y),
					box.max,
					new FixVec2(box.min.x, box.max.y),
				},
			};
		}
	}

	/// <summary>Gives a target the dynamic buffs of a power-up.</summary>
	public static class PowerupCardPanelKiosk
	{
		public static void AddDynamicBuffsToPowerupTarget(PhysicalObjectBase target, int bonusId, int count)
		{
			target.dynamicBonusIdList ??= new List<int>();
			for (var i = 0; i < count; ++i)
			{
				target.dynamicBonusIdList.Add(bonusId);
			}
		}
	}

	/// <summary>Named groups of settings given to robot parts ("RobotBody", "RobotLeg_Left"...).</summary>
	public sealed class GroupData
	{
		static readonly Dictionary<string, GroupData> _groups = new Dictionary<string, GroupData>();

		public readonly string name;

		GroupData(string name) => this.name = name;

		public static GroupData fetch(string name)
		{
			if (!_groups.TryGetValue(name, out var group))
			{
				_groups[name] = group = new GroupData(name);
			}
			return group;
		}
	}

	/// <summary>Debug switches of the robot; all off.</summary>
	public static class SGroup
	{
		public sealed class Switch
		{
			public bool value;

			public bool Check() => value;
		}

		public static readonly Switch visibility = new Switch();
		public static readonly Switch strictPhysics = new Switch();
		public static readonly Switch testLocalJoint = new Switch();
		public static readonly Switch showJoint = new Switch();
	}

	/// <summary>Named debug flags ("ui_consistency_checks", "ui_draw_bbox"...); all off until set.</summary>
	public static class svBool
	{
		public sealed class Entry
		{
			public bool rws_value;
		}

		public sealed class Table
		{
			readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

			public Entry this[string name]
			{
				get
				{
					if (!_entries.TryGetValue(name, out var entry))
					{
						_entries[name] = entry = new Entry();
					}
					return entry;
				}
			}
		}

		public static readonly Table Global = new Table();
	}

	/// <summary>A 32-bit colour, as the robot's debug and palette draws take it.</summary>
	public struct ColorRGBA
	{
		public byte r, g, b, a;

		public static readonly ColorRGBA Red = new ColorRGBA(255, 0, 0, 255);
		public static readonly ColorRGBA Blue = new ColorRGBA(0, 0, 255, 255);

		public ColorRGBA(int r, int g, int b, int a)
		{
			this.r = (byte)r;
			this.g = (byte)g;
			this.b = (byte)b;
			this.a = (byte)a;
		}

		/// <summary>A grey level (0..255, uint.MaxValue for full) with the given alpha.</summary>
		public ColorRGBA(uint grey, int alpha) : this((int)Math.Min(grey, 255u), (int)Math.Min(grey, 255u), (int)Math.Min(grey, 255u), alpha)
		{
		}
	}

	/// <summary>Scratch arrays lent for the length of one update.</summary>
	public static class SharedArray
	{
		public static T[] Use<T>(int length) => System.Buffers.ArrayPool<T>.Shared.Rent(length);

		public static void Free<T>(T[] array)
		{
			if (array != null)
			{
				System.Buffers.ArrayPool<T>.Shared.Return(array);
			}
		}
	}

	public static class AVec2
	{
		/// <summary>The vector with its two components swapped.</summary>
		public static Vec2 Reverse(Vec2 v) => new Vec2(v.y, v.x);
	}

	/// <summary>Colours of the debug shapes.</summary>
	public static class Base
	{
		public static class Color
		{
			public static readonly Color_s red = Color_s.red;
			public static readonly Color_s blue = new Color_s(0f, 0f, 1f, 1f);
			public static readonly Color_s white = Color_s.white;
			public static readonly Color_s orange = new Color_s(1f, 0.5f, 0f, 1f);
		}
	}

	/// <summary>Decor diagnostics, written to the game log.</summary>
	public static class Diag
	{
		public readonly struct Message_s
		{
			readonly string _text;

			public Message_s(string text) => _text = text;

			/// <summary>The subject followed by what is wrong with it.</summary>
			public string da(string details) => _text + ": " + details;
		}

		public static Message_s cs(string subject) => new Message_s(subject);

		public static void error(string message) => Common.diagnostics.log("error: " + message);

		public static void error2(object source, string message) => Common.diagnostics.log("error: " + source + " " + message);
	}

	public static class os
	{
		public static void error(string message) => Common.diagnostics.log("error: " + message);
	}
}

namespace upi
{
	/// <summary>The in-game console; lines go to the game log.</summary>
	public sealed class console
	{
		public enum LineType
		{
			info,
			error,
		}

		public static readonly console instance = new console();

		public void add_log_line(string line, LineType type) => Common.diagnostics.log(type + ": " + line);
	}
}
