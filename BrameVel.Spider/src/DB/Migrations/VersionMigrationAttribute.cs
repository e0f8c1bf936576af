/*
 * Marks a migration with the program version that brought its schema step, written "a.b.c.d". The
 * version becomes the FluentMigrator number a*1000000 + b*10000 + c*100 + d, so "1.9.8.0" runs as
 * 1090800 and later program versions sort after earlier ones.
 */
using System;
using FluentMigrator;

namespace BrameVel.Core.DB
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class VersionMigrationAttribute : MigrationAttribute
    {
        public VersionMigrationAttribute(string version)
            : base(ToMigrationNumber(version), version)
        {
        }

        /// <summary>
        /// Each of the four parts must lie in 0..99 except the first; missing parts count as 0.
        /// </summary>
        public static long ToMigrationNumber(string version)
        {
            Version v = new Version(version);
            return v.Major * 1000000L + v.Minor * 10000L + Math.Max(v.Build, 0) * 100L + Math.Max(v.Revision, 0);
        }
    }
}
