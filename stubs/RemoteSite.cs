// Stand-in for the remote telemetry site, a device that cannot be had here. Its outputs loop back
// to its inputs: it echoes the DAC values and switch states it is sent, reads analog input i from
// DAC i mod 4 and input light i from switch i, and adds a temperature and a supply count of its own.
namespace Site1 {
    public class RemoteSite {
        // The site's own readings, in counts. 800 supply counts show 12.96 V.
        public int Temperature = 600;
        public int Supply = 800;

        /// <summary>
        /// The reply to one packet, in the 22 comma-separated fields that DisplayData reads.
        /// </summary>
        public string Reply(int[] dac, bool[] toggle) {
            string[] field = new string[22];
            for (int i = 0; i < 4; i++) {
                field[i] = dac[i].ToString();
                field[i + 4] = toggle[i] ? "Y" : "N";
                field[i + 17] = field[i + 4];
            }
            for (int i = 0; i < 8; i++)
                field[i + 8] = field[i % 4];
            field[16] = Temperature.ToString();
            field[21] = Supply.ToString();
            return string.Join(",", field);
        }
    }
}
