namespace ZALRINIA.Aplikacija.BATApp.ResultExport
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
    using ZALRINIA.Aplikacija.BATApp;
    using CommonLayer;

    [Serializable]
    public class ModelDischargeTest
    {
       // This is the list of cells measured and the main content of the ModelDischargeTest
        public List<TestBVR> cell_results { get; set; }

        public List<TestIBAR> ibar_results { get; set; }

        public List<SampleBLU> blu_samples { get; set; }

        public List<CurrentCharge> charge_Values { get; set; }

        public List<VoltageCharge> voltage_Values { get; set; }

        public List<byte[]> monitoring_status { get; set; }

        /// These are general test parameters
        public TestInfo testInfoParameters { get; set; }

        public TestSettings2 testSettingsParameters { get; set; }

        public TestSettings testSettings { get; set; }


        /// <summary>
        /// This method sets up the default Arrays in case no data is loaded
        /// </summary>
        /// <param name="sc"></param>
        [OnDeserializing()]
        void SetDefault(StreamingContext sc)
        {
            cell_results = new List<TestBVR>();
            ibar_results = new List<TestIBAR>();
            blu_samples = new List<SampleBLU>();
            charge_Values = new List<CurrentCharge>();
            monitoring_status = new List<byte[]>();
            voltage_Values = new List<VoltageCharge>();
        }
    }

    /// <summary>
    /// Lets a result file name only the types a result is made of: this program's own classes,
    /// plain values, colours, and arrays and generic collections of them. A file from elsewhere that names
    /// any other type is refused before that type is built.
    /// </summary>
    public class ResultFileBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsResultType(type))
                throw new SerializationException("A result file cannot hold the type " + typeName);
            return type;
        }

        private static bool IsResultType(Type type)
        {
            if (type.IsArray)
                return IsResultType(type.GetElementType());
            if (type.IsGenericType)
                return type.Namespace == "System.Collections.Generic" && type.GetGenericArguments().All(IsResultType);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(System.Drawing.Color)
                || type.Assembly == typeof(ModelDischargeTest).Assembly || type.Assembly == typeof(ZALRINIA.CommonLayer.Database.ResultExport.ModelDischargeTest).Assembly;
        }
    }

    /// <summary>
    /// Extracts Messung raw data and saves into .dv file
    /// </summary>
    public class DVVB
    {
        /// <summary>
        /// This path need to be initialized. Default is Desktop
        /// </summary>
        public static string path = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        
        /// <summary>
        /// This method saves the test results and other test parameters into .dv file.
        /// You can use ModelDischargeTest class to deserialize and use data in your own external applications.
        /// </summary>
        /// <param name="_tests">all raw BVR test results</param>
        /// <param name="_ibarTests">all raw IBAR test results</param>
        /// <param name="_samples">blu raw test results (except main instant values)</param>
        /// <param name="_testInfo"> test general information</param>
        /// <param name="_testSettings2">test setting parameters</param>
        /// <param name="_settings">general setting parameters</param>
        /// <param name="filepath">source filepath to save (please provide correct filepath)</param>
        public static void SaveResults
            (List<TestBVR> _tests,
            List<TestIBAR> _ibarTests,
            List<SampleBLU> _samples,
            List<CurrentCharge> _chargeValues,
            List<VoltageCharge> _voltageValues,
            List<byte[]> _statuses,
            TestInfo _testInfo,
            TestSettings2 _testSettings2,
            TestSettings _settings
            , string filepath)
        {
            ModelDischargeTest modelDischargeTest=new ModelDischargeTest ()
            { 
                cell_results = _tests, 
                ibar_results = _ibarTests, 
                monitoring_status = _statuses, 
                blu_samples = _samples,
                testInfoParameters=_testInfo,
                testSettingsParameters=_testSettings2,
                testSettings=_settings,
                charge_Values=_chargeValues,
                voltage_Values=_voltageValues
            };
          
            BinaryFormatter formatter = new BinaryFormatter();


            if (File.Exists(filepath))
            {
                File.SetAttributes(filepath, FileAttributes.Normal);
            }

            using (FileStream fs = File.Create(filepath))
            {
                formatter.Serialize(fs, modelDischargeTest);
            }
        }
    }
}
