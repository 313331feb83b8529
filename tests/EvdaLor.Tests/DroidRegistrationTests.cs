/*
 * Checks, by reading the Android assembly's attribute metadata, that the Android head is wired to
 * the shared app. Each exported renderer must draw the shared element it is exported for, and
 * every concrete renderer class must be exported. The effect exports, prefixed by the resolution
 * group name, must give the shared effects' ids. Image loading must pick its source kind from the
 * form of the string. Attributes are matched by type name, not by type, so only the metadata is
 * read.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace EvdaLor.Tests
{
    /// <summary>
    /// The Android head's renderers and effects are joined to the shared app by their assembly
    /// registrations, which Xamarin.Forms reads on Android.
    /// </summary>
    public class DroidRegistrationTests
    {
        /// <summary>
        /// The Android assembly, reached through a type it contains; every test reads its
        /// attributes or types.
        /// </summary>
        private static readonly Assembly Droid = typeof(EvdaLor.Droid.Themes).Assembly;

        private static Type[] Arguments(CustomAttributeData attribute)
        {
            // An argument that is not a Type becomes null. For an ExportRenderer entry, index 0 is
            // the shared element and index 1 the renderer, as the checks below use them.
            return attribute.ConstructorArguments.Select(a => a.Value as Type).ToArray();
        }

        /// <summary>
        /// The element a renderer draws: the type argument of its VisualElementRenderer base.
        /// </summary>
        private static Type DrawnElement(Type renderer)
        {
            for (var type = renderer; type != null; type = type.BaseType)
            {
                // The generic definition is compared by name, so the walk needs no reference to
                // the Android renderer base type.
                if (type.IsGenericType && type.GetGenericTypeDefinition().Name == "VisualElementRenderer`1")
                {
                    return type.GetGenericArguments()[0];
                }
            }

            // Cell stands for "no VisualElementRenderer base found", which the renderer scan below
            // uses to drop types that only have a renderer-like name.
            return typeof(Xamarin.Forms.Cell);
        }

        [Fact]
        public void EveryRendererIsRegisteredForASharedElementItDraws()
        {
            var exports = Droid.GetCustomAttributesData().Where(a => a.AttributeType.Name == "ExportRendererAttribute").Select(Arguments).ToList();

            foreach (var export in exports)
            {
                // IsAssignableFrom lets a renderer be exported for a subclass of the element it
                // draws, not only for that exact element.
                Assert.True(DrawnElement(export[1]).IsAssignableFrom(export[0]), export[1] + " does not draw " + export[0]);
                // The exported element must come from the shared app's assembly, not from the
                // Android head.
                Assert.Equal("EvdaLor", export[0].Assembly.GetName().Name);
            }

            // && binds before ||, so a type counts when its name ends in Renderer and it draws a
            // non-Cell element, or when its direct base is named ViewCellRenderer; abstract and
            // nested types are skipped either way.
            var renderers = Droid.GetTypes().Where(t => !t.IsAbstract && !t.IsNested && (t.Name.EndsWith("Renderer") && DrawnElement(t) != typeof(Xamarin.Forms.Cell) || t.BaseType?.Name == "ViewCellRenderer"));
            Assert.All(renderers, r => Assert.Contains(exports, e => e[1] == r));
        }

        [Fact]
        public void EffectsAreRegisteredUnderTheIdsOfTheSharedRoutingEffects()
        {
            // Single throws unless exactly one resolution group name is declared; its value
            // prefixes each effect name to form the id that routing effects resolve.
            var group = Droid.GetCustomAttributesData().Single(a => a.AttributeType.Name == "ResolutionGroupNameAttribute").ConstructorArguments[0].Value;
            var ids = Droid.GetCustomAttributesData().Where(a => a.AttributeType.Name == "ExportEffectAttribute").Select(a => group + "." + a.ConstructorArguments[1].Value);

            // The ids are sorted so the attribute order doesn't matter, and the expected array has
            // to be written in that sorted order.
            Assert.Equal(new[] { EvdaLor.Effects.BorderEffect.EffectId, EvdaLor.Effects.RoundedCornerEffect.EffectId }, ids.OrderBy(id => id));
        }

        [Fact]
        public void AnImageNamedByFileLoadsFromTheAppAndOneByAddressFromTheWeb()
        {
            // A free single's ribbon (Single.GetDiscountOfFreeUrl), a cover from the backend.
            Assert.Equal(FFImageLoading.Work.ImageSource.CompiledResource, EvdaLor.Droid.Infrastructure.FFImageLoadingExtensions.LoadImage("ico_ribbon_discount_free.png").Source);
            // A string with a URL scheme loads as a Url source, a bare file name as a compiled
            // resource.
            Assert.Equal(FFImageLoading.Work.ImageSource.Url, EvdaLor.Droid.Infrastructure.FFImageLoadingExtensions.LoadImage("http://127.0.0.1:5180/images/cover.png").Source);
        }
    }
}
