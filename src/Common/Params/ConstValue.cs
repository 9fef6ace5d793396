/*
 * Exposes one static shared instance that carries a settable irregular-cabinet flag.
 */
namespace Common.Params
{
    public class ConstValue
    {
        public static ConstValue Instance { get; } = new ConstValue();

        public bool IsIrRegularCabinet { get; set; }
    }
}
