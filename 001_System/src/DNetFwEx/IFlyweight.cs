/*
 * Pairs a Value with a Load method that takes named parameters.
 */
namespace DNetFwEx
{
    using System.Collections.Generic;

    public interface IFlyweight<TValue>
    {
        TValue Value { get; }

        void Load(Dictionary<string, object> paras);
    }
}
