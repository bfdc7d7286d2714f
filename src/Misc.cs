/*
 * An empty class whose only member is a constructor that does nothing.
 */
namespace Middle_School_Mayhem
{
    class Misc
    {
        public Misc()
        {

        }
    }
}
