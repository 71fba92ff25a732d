/*
 * Declares an empty generic class with one type parameter T and no members.
 */
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace fenlarix.shared.BusinessLayer
{
    public class GenericManager<T>
    {
    }
}
