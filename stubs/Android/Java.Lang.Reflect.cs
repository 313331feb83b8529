// Stand-in for Mono.Android's Java.Lang.Reflect: Field, as a class looked up by name hands it out.
// No Java class can be loaded here (Class.ForName throws), so no Field is ever made.
namespace Java.Lang.Reflect
{
    public sealed class Field : Java.Lang.Object
    {
        private Field()
        {
        }

        public Java.Lang.Object Get(Java.Lang.Object obj)
        {
            return null;
        }
    }
}
