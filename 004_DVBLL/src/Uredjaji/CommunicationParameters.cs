/*
 * Chooses the parity and baud rate to try on a numbered connection attempt, with a separate trial
 * order for each BaudrateType. The parity and baud-rate lists are paired by position, so attempt n
 * takes element n-1 of both lists for the chosen type.
 */
using System.Collections.Generic;

namespace ZALRINIA.BLL.Uredjaji
{
    public static class CommunicationParameters
    {
        /// <summary>
        /// Lists with matching names pair by index: ParityAll gives parity 2 with 4800 baud on
        /// attempt 1 and parity 0 with 115200 on attempt 2.
        /// </summary>
        private static List<byte> ParityAll = new List<byte> { 2, 0, 2 }; //0=None, 2=Even
        private static List<byte> ParityBVR115200 = new List<byte> { 0, 2, 2 };
        private static List<byte> ParityBVS115200 = new List<byte> { 0, 2, 2 };
        private static List<byte> Parity57600 = new List<byte> { 2, 0, 2 };

        private static List<uint> BaudrateAll = new List<uint> { 4800, 115200, 57600 };
        private static List<uint> BaudrateBVR115200 = new List<uint> { 115200, 4800, 57600 };
        private static List<uint> BaudrateBVS115200 = new List<uint> { 115200, 57600, 4800 };
        private static List<uint> Baudrate57600 = new List<uint> { 57600, 115200, 4800 };


        /// <summary>
        /// attempt is 1-based. An attempt above three, or a type no case handles, returns parity 2
        /// with 4800 baud. Example: attempt 2 with bvs115200 gives (2, 57600). b4800 uses the same
        /// order as all.
        /// </summary>
        public static System.Tuple<byte, uint> GetParameterCombination(int attempt, BaudrateType _type)
        {
            uint nBaudrate = 4800;
            byte nParity = 2;
            if (attempt <= BaudrateAll.Count)
            {
                switch (_type)
                {
                    case BaudrateType.all:
                    case BaudrateType.b4800:
                        nBaudrate = BaudrateAll[attempt - 1];
                        nParity = ParityAll[attempt - 1];
                        break;
                    case BaudrateType.b57600:
                        nBaudrate = Baudrate57600[attempt - 1];
                        nParity = Parity57600[attempt - 1];
                        break;
                    case BaudrateType.bvs115200:
                        nBaudrate = BaudrateBVS115200[attempt - 1];
                        nParity = ParityBVS115200[attempt - 1];
                        break;
                    case BaudrateType.bvr115200:
                        nBaudrate = BaudrateBVR115200[attempt - 1];
                        nParity = ParityBVR115200[attempt - 1];
                        break;
                    default:
                        break;
                }
            }
            return new System.Tuple<byte, uint>(nParity, nBaudrate);
        }
    }
}
