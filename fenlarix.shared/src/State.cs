/*
 * Declares an empty State class with only a parameterless constructor.
 */
using fenlarix.shared.BusinessLayer;  
using fenlarix.shared.Entities;

namespace fenlarix.shared 
{
    public class State
    {
        public State() {}
    }
}
