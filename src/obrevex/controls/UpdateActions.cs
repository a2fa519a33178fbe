/*
 * Text labels for update actions, from no update through firmware and Ioc updates with retries to
 * done, held in mutable static fields.
 */
namespace obrevex.controls
{
    public static class UpdateActions
    {
        public static string NoUpdate = "No update allowed";
        public static string NetXUpdate = "Firmware update";
        public static string NetXUpdateRetry = "Firmware update retry";
        public static string IocUpdate = "Ioc update";
        public static string IocUpdateRetry = "Ioc update retry";
        public static string UpdateDone = "Update done";
    }
}
