/*
 * Maps view-model types to the view types that AutofacViewFactory resolves for them.
 */
using System;
using System.Collections.Generic;

namespace EvdaLor.Mvvm
{
	internal class ViewModelMap : Dictionary<Type, Type>
	{

	}
}
