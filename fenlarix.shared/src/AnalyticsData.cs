/*
 * Holds the current analytics user's identity in static properties shared by the whole process;
 * defaultUser sets all four to the literal "default".
 */
using fenlarix.shared.Entities;

namespace fenlarix.shared
{
    public static class AnalyticsData
    {
        public static string userID { get; set; }
        public static string email { get; set; }
        public static string name { get; set; }
        public static string avatar { get; set; }

        public static void defaultUser(){
            userID = "default";
            email = "default";
            name = "default";
            avatar = "default";
        }
    }
}
