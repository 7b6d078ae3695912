using SimConnectClient.Data;

namespace SimConnectClient.Modules.Models
{
    /// <summary>
    /// Total-energy variometer for aircraft without the simulator's glider vario: the rate of the
    /// energy height h + v²/2g between two snapshots, over their sim time.
    /// </summary>
    class Vario_Model
    {
        private const double c_g = 9.80665;
        private const double c_mPerFt = 0.3048;
        private const double c_mPsPerKt = 1852.0 / 3600.0;

        private readonly AvgModule_Rolling _teAvg = new AvgModule_Rolling(20, 2);
        private bool _hasSnapshot = false;
        private double _lastEnergyHeight_m;
        private double _lastTime_sec;

        public float TE_Rate_mps { get; private set; } = 0.0f;
        public float TE_RateAvg_mPs => _teAvg.Avg;

        public void UpdateModel(in HudBarPropsStruct data)
        {
            double v = data.TAS_kt * c_mPsPerKt;
            double energyHeight = data.Altitude_ft * c_mPerFt + v * v / (2.0 * c_g);
            double time = data.SimTime_zulu_sec;
            // no rate without time passing (first snapshot, paused sim)
            if (_hasSnapshot && time > _lastTime_sec)
            {
                TE_Rate_mps = (float)((energyHeight - _lastEnergyHeight_m) / (time - _lastTime_sec));
                _teAvg.Sample(TE_Rate_mps);
            }
            if (!_hasSnapshot || time != _lastTime_sec)
            {
                _lastEnergyHeight_m = energyHeight;
                _lastTime_sec = time;
                _hasSnapshot = true;
            }
        }
    }
}
