/*
 * Adds image-crawling flags and crawl statistic columns to CrawlingSession and image size columns
 * to CrawledPage, as the schema step tagged 1.9.8.0.
 */
using System;
using FluentMigrator;
using BrameVel.Core.DB;

namespace BrameVel.Spider.DB.Migrations
{
[VersionMigration("1.9.8.0")]
public class Migration_01_09_08 : Migration
{
  public override void Up()
  {
    // CrawlImages alone decides the whole step: if it exists, none of the nine columns is added.
    if (Schema.Table("CrawlingSession").Column("CrawlImages").Exists()) return;

    // The non-nullable flags need the false default so that existing session rows get a value; the
    // columns after them stay nullable text.
    Alter.Table("CrawlingSession").AddColumn("CrawlImages").AsBoolean().WithDefaultValue(false).NotNullable();
    Alter.Table("CrawlingSession").AddColumn("StoreImages").AsBoolean().WithDefaultValue(false).NotNullable();
    Alter.Table("CrawlingSession").AddColumn("NrCrawledPages").AsString().Nullable();
    Alter.Table("CrawlingSession").AddColumn("NrCrawledImages").AsString().Nullable();
    Alter.Table("CrawlingSession").AddColumn("TotalHttpRequests").AsString().Nullable();
    Alter.Table("CrawlingSession").AddColumn("TotalItems").AsString().Nullable();
    Alter.Table("CrawledPage").AddColumn("Width").AsString().Nullable();
    Alter.Table("CrawledPage").AddColumn("Height").AsString().Nullable();
    Alter.Table("CrawledPage").AddColumn("ImgBytes").AsString().Nullable();
  }
  public override void Down()
  {
  }
}
}
