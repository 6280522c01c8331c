/*
 * Defines small mutable carriers that move arguments into background work and carry results back:
 * speed-range input and speed output, sensor-graph input and output, and an update-check flag.
 * Each class only stores what its constructor receives and exposes it through get and set
 * properties. None checks ranges or raises change notices, so a worker and the UI that share an
 * instance each see whatever was last written.
 */
namespace TELDAFEN.CarDiagnosticCenter {
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds speed bounds and an ECU target as ints; nothing requires the begin value to be below
    /// the end value.
    /// </summary>
    internal class MBThreadDataExchangeSpeedDataInput {
        private int mNumericSpeedBegin;
        private int mNumericSpeedEnd;
        private int mEcuTarget;

        /// <summary>
        /// Assigns through the properties rather than the fields, with the same effect since the
        /// setters only store.
        /// </summary>
        public MBThreadDataExchangeSpeedDataInput(int numSpeedBegin, int numSpeedEnd, int ecuTarget) {
            this.NumericSpeedBegin = numSpeedBegin;
            this.NumericSpeedEnd = numSpeedEnd;
            this.EcuTarget = ecuTarget;
        }

        public int NumericSpeedBegin {
            get {
                return this.mNumericSpeedBegin;
            }
            set {
                this.mNumericSpeedBegin = value;
            }
        }

        public int NumericSpeedEnd {
            get {
                return this.mNumericSpeedEnd;
            }
            set {
                this.mNumericSpeedEnd = value;
            }
        }

        public int EcuTarget {
            get {
                return this.mEcuTarget;
            }
            set {
                this.mEcuTarget = value;
            }
        }
    }

    /// <summary>
    /// Speed is a byte, so a caller must bring the value into 0 to 255; an unchecked cast from a
    /// wider int wraps, so 300 becomes 44.
    /// </summary>
    internal class MBThreadDataExchangeSpeedDataOutput {
        private bool mIsDriven;
        private double mRPM;
        private double mDrivenMeters;
        private byte mSpeed;
        private TimeSpan mUsedTime;

        public MBThreadDataExchangeSpeedDataOutput(bool isDriven, double rpm, double drivenMeters, byte speed, TimeSpan usedTime) {
            this.mIsDriven = isDriven;
            this.mRPM = rpm;
            this.mDrivenMeters = drivenMeters;
            this.mSpeed = speed;
            this.mUsedTime = usedTime;
        }

        /// <summary>
        /// Leaves UsedTime at its default, TimeSpan.Zero.
        /// </summary>
        public MBThreadDataExchangeSpeedDataOutput(bool isDriven, double rpm, double drivenMeters, byte speed) {
            this.mIsDriven = isDriven;
            this.mRPM = rpm;
            this.mDrivenMeters = drivenMeters;
            this.mSpeed = speed;
        }

        public bool IsDriven {
            get {
                return this.mIsDriven;
            }
            set {
                this.mIsDriven = value;
            }
        }

        public double RPM {
            get {
                return this.mRPM;
            }
            set {
                this.mRPM = value;
            }
        }

        public double DrivenMeters {
            get {
                return this.mDrivenMeters;
            }
            set {
                this.mDrivenMeters = value;
            }
        }

        public byte Speed {
            get {
                return this.mSpeed;
            }
            set {
                this.mSpeed = value;
            }
        }

        public TimeSpan UsedTime {
            get {
                return this.mUsedTime;
            }
            set {
                this.mUsedTime = value;
            }
        }
    }

    /// <summary>
    /// The constructor takes the ECU target before the PID, unlike the field order; both are ints,
    /// so swapped arguments still compile.
    /// </summary>
    internal class MBThreadDataExchangeSensorGraphInput {
        private int mPID;
        private int mEcuTarget;
        private int mSelectedAxis;
        private int mRefreshInterval;

        public MBThreadDataExchangeSensorGraphInput(int ecuTarget, int pid, int selectedAxis, int refreshInterval) {
            this.mEcuTarget = ecuTarget;
            this.mPID = pid;
            this.mSelectedAxis = selectedAxis;
            this.mRefreshInterval = refreshInterval;
        }

        public int PID {
            get {
                return this.mPID;
            }
            set {
                this.mPID = value;
            }
        }

        public int EcuTarget {
            get {
                return this.mEcuTarget;
            }
            set {
                this.mEcuTarget = value;
            }
        }

        public int SelectedAxis {
            get {
                return this.mSelectedAxis;
            }
            set {
                this.mSelectedAxis = value;
            }
        }

        public int RefreshInterval {
            get {
                return this.mRefreshInterval;
            }
            set {
                this.mRefreshInterval = value;
            }
        }
    }

    /// <summary>
    /// One sampled value together with the time it took, both as doubles.
    /// </summary>
    internal class MBThreadDataExchangeSensorGraphOutput {
        private double mValue;
        private double mNeededTime;

        public MBThreadDataExchangeSensorGraphOutput(double value, double neededTime) {
            this.mValue = value;
            this.mNeededTime = neededTime;
        }

        public double Value {
            get {
                return this.mValue;
            }
            set {
                this.mValue = value;
            }
        }

        public double NeededTime {
            get {
                return this.mNeededTime;
            }
            set {
                this.mNeededTime = value;
            }
        }
    }

    internal class UpdateThreadArguments {
        private bool mIsNewerVersionAvailable;

        /// <summary>
        /// The ref argument is read once and copied, so later writes to the caller's variable and
        /// to this property stay separate.
        /// </summary>
        public UpdateThreadArguments(ref bool isNewerVersionAvailable) {
            this.mIsNewerVersionAvailable = isNewerVersionAvailable;
        }

        public bool IsNewerVersionAvailable {
            get {
                return this.mIsNewerVersionAvailable;
            }
            set {
                this.mIsNewerVersionAvailable = value;
            }
        }
    }
}
