/*
 * Declares two empty IO-Link types, Master and MasterIdentification, without members.
 */
using Newtonsoft.Json;

namespace obrevex.devices.iolink
{
    public class Master
    {



    }
    public class MasterIdentification
    {

    }



}
