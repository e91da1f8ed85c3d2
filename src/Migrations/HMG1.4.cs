using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201007132009_HMG1")]
    public partial class HMG1 : Migration
    {
    }
}
