/*
 * Base model whose Validate only checks that Id is non-negative; subclasses extend it through
 * base.Validate.
 */
using System;

namespace MD_AlgoFight.Models
{
    [Serializable]
    public abstract class Model : GameObject
    {
        public int Id { get; set; }

        public virtual bool Validate()
        {
            return Id >= 0;
        }
    }
}
