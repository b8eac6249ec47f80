/*
 * Base type for mapped entities; Verified makes a save run UPDATE instead of INSERT.
 */
namespace Dot.StreamObject
{
    public class EntityObject
    {
        public bool Verified = false;
    }
}
