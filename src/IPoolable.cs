using System.Linq;

/// <summary>
/// The member names IReset and IDestory must be matched exactly by implementers.
/// </summary>
public interface IPoolable
{
    //Reset when Get from Pool
    void IReset();

    //Destroy when Release in Pool
    void IDestory();
}
