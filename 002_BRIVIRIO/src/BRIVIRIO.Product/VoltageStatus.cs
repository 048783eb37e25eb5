/*
 * A pair of voltage and status integers that cannot be changed; Empty returns a new (0, 0)
 * instance on each access.
 */
namespace BRIVIRIO.Product
{
    public class VoltageStatus
    {
        public int Voltage { get; private set; }
        public int Status { get; private set; }

        public static VoltageStatus Empty 
        { 
            get { return new VoltageStatus(0, 0); } 
        }

        public VoltageStatus(int voltage, int status)
        {
            this.Voltage = voltage;
            this.Status = status;
        }
    }
}
