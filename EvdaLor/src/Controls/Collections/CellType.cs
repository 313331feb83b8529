/*
 * Two cell kinds, General and Single, numbered from zero.
 */
using System;

namespace EvdaLor.Controls.Collections
{
	enum CellType
    {
		General,
		Single
    }
}
