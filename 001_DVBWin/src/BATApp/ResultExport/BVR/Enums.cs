/*
 * BVR log entry types, each given an explicit value from 0 to 13, so inserting a member cannot
 * shift the values of the others.
 */
namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    public enum logType
    {        
        CommunicationErrorAll = 0,
        CommunicationError = 1,       
        PosCableDisconnected = 2,
        NegCableDisconnected = 3,
        PosNegCableDisconnected = 4,       
        NotResponding = 5,    
        Activated = 6,                  
        Deactivated = 7,
        ActivatedMeasurement = 8,             
        DeactivatedMeasurement = 9,            
        Started = 10,
        Stopped = 11,
        StoppedCommunicationError = 12,
        /// <summary>
        /// NULL is an ordinary enum member with the value 13, not a null reference.
        /// </summary>
        NULL = 13,
    }
}
