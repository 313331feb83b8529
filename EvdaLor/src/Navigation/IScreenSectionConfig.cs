/*
 * Lists the available sections and names which one is initial.
 */
using System.Collections.Generic;

namespace EvdaLor.Navigation
{
    internal interface IScreenSectionConfig
    {
        ISection InitialSection { get; }
        IReadOnlyList<ISection> Sections { get; }
    }
}
