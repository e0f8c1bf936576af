/*
 * Adds image-crawling flags and several counter and size columns to the CrawlingSession and
 * CrawledPage tables. Up does nothing if CrawlImages already exists, so that one column stands for
 * the whole set.
 */
using FluentMigrator;
using System;

namespace BrameVel.Spider.DB.Migrations
{
    [VersionMigration("1.9.8.0")]
	public class Migration_01_09_08 : Migration
	{
		public override void Up()
		{
            if (Schema.Table("CrawlingSession").Column("CrawlImages").Exists())
                return;

            // The two flags are non-nullable with default false, so existing rows get a value. The
            // other columns are nullable strings and stay empty on existing rows.
            Alter.Table("CrawlingSession")
                .AddColumn("CrawlImages").AsBoolean().WithDefaultValue(false).NotNullable();
            Alter.Table("CrawlingSession")
                .AddColumn("StoreImages").AsBoolean().WithDefaultValue(false).NotNullable();
            Alter.Table("CrawlingSession")
                .AddColumn("NrCrawledPages").AsString().Nullable();
            Alter.Table("CrawlingSession")
                .AddColumn("NrCrawledImages").AsString().Nullable();
            Alter.Table("CrawlingSession")
                .AddColumn("TotalHttpRequests").AsString().Nullable();
            Alter.Table("CrawlingSession")
                .AddColumn("TotalItems").AsString().Nullable();

            Alter.Table("CrawledPage")
                .AddColumn("Width").AsString().Nullable();
            Alter.Table("CrawledPage")
                .AddColumn("Height").AsString().Nullable();
            Alter.Table("CrawledPage")
                .AddColumn("ImgBytes").AsString().Nullable();
        }

		public override void Down()
        {
        }
	}
}
