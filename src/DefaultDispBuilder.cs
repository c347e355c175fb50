/*
 * Declares the builder type that AddDispenser creates and passes to the caller's options callback.
 */
namespace Garretor.App
{
    public interface IDispBuilder
    {
        void InitDefault();
    }
    public class DefaultDispBuilder : IDispBuilder
    {
        public DefaultDispBuilder()
        {
        }

        public void InitDefault()
        {

        }
    }
}
