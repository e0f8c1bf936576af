/*
 * Adds nullable long text columns UrlInspection and IndexingAPI to CrawledPage, as the schema step
 * tagged 2.5.3.0.
 */
using System;
using FluentMigrator;
using BrameVel.Core.DB;

namespace BrameVel.Spider.DB.Migrations
{
[VersionMigration("2.5.3.0")]
public class Migration_02_05_03 : Migration
{
  public override void Up()
  {
    // Only UrlInspection is checked; when it is present, IndexingAPI is not added either.
    if (Schema.Table("CrawledPage").Column("UrlInspection").Exists()) return;

    Alter.Table("CrawledPage").AddColumn("UrlInspection").AsString(65535).Nullable();
    Alter.Table("CrawledPage").AddColumn("IndexingAPI").AsString(65535).Nullable();
  }

  public override void Down()
  {
  }

}
}
