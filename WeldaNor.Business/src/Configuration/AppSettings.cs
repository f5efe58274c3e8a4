/*
 * Reads the integer batchSize app setting once; a missing key yields zero.
 */
using System;
using System.Configuration;

namespace WeldaNor.Business.Configuration
{
    public static class AppSettings
    {
        public static int BatchSize = Convert.ToInt32(ConfigurationManager.AppSettings["batchSize"]);
    }
}
