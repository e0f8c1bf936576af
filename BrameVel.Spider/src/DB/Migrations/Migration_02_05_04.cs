/*
 * Adds the CrawlExternalLinks flag to CrawlingSession, false for the sessions stored before it, as
 * the schema step tagged 2.5.4.0.
 */
using System;
using FluentMigrator;
using BrameVel.Core.DB;

namespace BrameVel.Spider.DB.Migrations
{
[VersionMigration("2.5.4.0")]
public class Migration_02_05_04 : Migration
{
  public override void Up()
  {
    if (Schema.Table("CrawlingSession").Column("CrawlExternalLinks").Exists()) return;

    Alter.Table("CrawlingSession").AddColumn("CrawlExternalLinks").AsBoolean().WithDefaultValue(false).NotNullable();
  }

  public override void Down()
  {
  }
}
}
