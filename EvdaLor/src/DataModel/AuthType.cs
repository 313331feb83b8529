/*
 * Flag set of sign-in providers; powers of two let values combine, and None is zero.
 */
using System;

namespace EvdaLor.DataModel
{
	[Flags]
	public enum AuthType
	{
		None = 0,
        Email = 1,
		BelmeMex = 2,
		Facebook = 4,
        Odnoklassniki = 8,
        Twitter = 16
    }
}
