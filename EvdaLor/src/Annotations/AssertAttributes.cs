using System;

namespace EvdaLor.Annotations
{
	/// <summary>
	/// Condition kinds for assertion annotations.
	/// </summary>
	public enum AssertionConditionType
	{
		IS_TRUE = 0,
		IS_FALSE = 1,
		IS_NULL = 2,
		IS_NOT_NULL = 3
	}

	[Flags]
	public enum ImplicitUseKindFlags {
		/// <summary>
		/// Default combines Access, Assign and fixed-signature instantiation, value 7.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8
	}

	[Flags]
	public enum ImplicitUseTargetFlags {
		Default = Itself,
		Itself = 1,
		// Members of entity marked with attribute are usage constraints
		Members = 2,
		// Entity marked with attribute and all its members used
		WithMembers = Itself | Members
	}

	[Flags]
	public enum CollectionAccessType
	{
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		/// <summary>
		/// Value 6 includes ModifyExistingContent plus bit 4.
		/// </summary>
		UpdatedContent = 6 // ModifyExistingContent | 4
	}
}
