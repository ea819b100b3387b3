/*
 * Log event kinds numbered implicitly from 0; inserting a member renumbers all later ones.
 */
namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    public enum logType
    {
        //Communication with the device
        CommunicationErrorAll,
        CommunicationError,
        PosCableDisconnected,
        NegCableDisconnected,
        PosNegCableDisconnected,
        NotResponding,
        //Activated
        Activated,
        Deactivated,
        ActivatedMeasurement,
        DeactivatedMeasurement,

        //Test related
        Started,
        Stopped,
        StoppedCommunicationError,

        /// <summary>
        /// NULL is 13, while default(logType) is 0, which is CommunicationErrorAll.
        /// </summary>
        NULL,
    }
}
