/*
 * Declares an empty controller whose parameterless constructor does nothing.
 */
using MD_AlgoFight.Models;

namespace MD_AlgoFight.Controllers
{
    public class FightController
    {
        public FightController()
        {

        }
    }
}
