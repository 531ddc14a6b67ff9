/*
 * Abstract class that declares no members or behaviour.
 */
namespace Business.Concrete.TSMOperations.OKCs.Abstract
{
    public abstract class OkcBase
    {
    }
}
