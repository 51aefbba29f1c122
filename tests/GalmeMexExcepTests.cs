/*
 * Tests that GalmeMexExcep.AdminException sets Error on a GalmeMexRpt and fills Mensaje from the
 * exception it receives. One test passes the validation exception thrown when saving two entities
 * that lack a required name; the other compares a single exception with a three-level nested
 * chain.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using AlviVex;
using Xunit;

public class Item
{
    public int Id { get; set; }
    /// <summary>
    /// The message "r" is what appears after the property name in the expected report text.
    /// </summary>
    [Required(ErrorMessage = "r")]
    public string Nombre { get; set; }
}

public class GalmeMexExcepTests
{
    [Fact]
    public void ReportaErroresDeValidacion()
    {
        // A null initializer stops Entity Framework from creating or checking a database for this
        // context.
        Database.SetInitializer<DbContext>(null);
        var builder = new DbModelBuilder();
        builder.Entity<Item>();
        // The model is compiled for the SqlClient provider without opening a connection;
        // SaveChanges throws on entity validation.
        var db = new DbContext("Database=x", builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).Compile());
        db.Set<Item>().AddRange(new[] { new Item(), new Item() });
        var rpt = new GalmeMexRpt();
        GalmeMexExcep.AdminException(rpt, Assert.Throws<DbEntityValidationException>(() => db.SaveChanges()));
        Assert.True(rpt.Error);
        // Each invalid entity adds one identical entry ending in <br/>, so two items give two
        // entries.
        Assert.Equal("DENombre:r<br/>DENombre:r<br/>", rpt.Mensaje);
    }

    [Fact]
    public void ReportaElMensajeMasInterno()
    {
        var rpt = new GalmeMexRpt();
        var anidada = new GalmeMexRpt();
        GalmeMexExcep.AdminException(rpt, new Exception("a"));
        GalmeMexExcep.AdminException(anidada, new Exception("a", new Exception("b", new Exception("c"))));
        Assert.True(rpt.Error && anidada.Error);
        Assert.Equal("a", rpt.Mensaje);
        Assert.Equal("Exc", anidada.Mensaje);
    }
}
