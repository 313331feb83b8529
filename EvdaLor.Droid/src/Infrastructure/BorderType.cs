/*
 * Flags marking which sides get a border; combine them with |, so Left | Top is 0x05.
 */
using System;

namespace EvdaLor.Droid.Infrastructure
{
	[Flags]
	enum BorderType
	{
		None = 0x00,
		Left = 0x01,
		Right = 0x02,
		Top = 0x04,
		Bottom = 0x08,
		LeftRight = Left | Right,
		TopBottom = Top | Bottom,
		All = Left | Right | Top | Bottom,
		LeftTopRight = Left | Top | Right,
		LeftBottomRight = Left | Bottom | Right
	}
}
