/*
 * Configures services and the request pipeline, then prepares the database at startup.
 * ConfigureServices registers CORS, the scoped AdminContext, JSON settings, the user service and
 * JWT bearer validation built from the AppSettings section. Configure wires the middleware in
 * order and, inside a service scope, creates and migrates the database, then runs the seeding in
 * ReportingDbInitializer. Database failures are logged rather than rethrown, so the app still
 * starts.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using DaldaRel.Data;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Helpers;
using DaldaRel.Services;
using DaldaRel.Utilities.Services.AuthenticationOperatorsApi;
using Newtonsoft.Json.Converters;
using System;
using WebApi.Helpers;

namespace DaldaRel
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // The policy name from ib.ir.GH() must match the name passed to UseCors in Configure,
            // or this policy is not the one applied.
            services.AddCors(options => options.AddPolicy(ib.ir.GH(), builder => { builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader(); }));

            // Both the context and its options are scoped, so each request and the startup scope
            // get their own AdminContext; the connection string named by ib.ir.Gi() passes through
            // ContextOption.GetOptions first.
            services.AddDbContext<AdminContext>(options =>
                    options.UseSqlServer(QuarazoLocalServices.Helper.ContextOption.GetOptions(
                        Configuration.GetConnectionString(ib.ir.Gi()))),
                    contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Scoped
                );
            services.AddControllers()
                .AddNewtonsoftJson(x =>
                {
                    // Ignore skips a property that would point back to an object already being
                    // written, such as entity navigations forming a cycle, instead of throwing.
                    x.SerializerSettings.ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore;
                    // Enums are written as member names, so ActionInputTypesSeeder.Items.Text is
                    // serialized as Text instead of its number.
                    x.SerializerSettings.Converters.Add(new StringEnumConverter());
                });
            // The same section is bound for injected AppSettings and is also read once, at
            // registration below, to build the JWT validation parameters.
            services.Configure<AppSettings>(Configuration.GetSection(ib.ir.Gg()));
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<GeneralAuthenticator>();
            services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(o =>
                o.TokenValidationParameters = UserService.ValidationParameters(Configuration.GetSection(ib.ir.Gg()).Get<AppSettings>()));
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            
            app.UseCors(ib.ir.GH());
            // Authentication and authorization sit between routing and endpoints, and
            // JwtMiddleware runs after both on each request.
            app.UseRouting();
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseMiddleware<JwtMiddleware>();
            app.UseEndpoints(endpoints => { endpoints.MapControllers(); });

            // The scope gives the scoped AdminContext a lifetime and disposes it at the end of the
            // block.
            using (var scope = app.ApplicationServices.GetService<IServiceScopeFactory>().CreateScope())
            {
                var logger = scope.ServiceProvider.GetRequiredService<ILogger<Program>>();
                try
                {
                    // A failure in create or migrate is only logged, and seeding is still
                    // attempted afterwards.
                    try
                    {
                        var context = scope.ServiceProvider.GetRequiredService<AdminContext>();
                        context.Database.EnsureCreated();
                        context.Database.Migrate();
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, ib.ir.Gh());
                    }

                    // The model's tables were created before Migrate, so the EnsureCreated inside
                    // Initialize finds them and does nothing.
                    ReportingDbInitializer.Initialize(scope.ServiceProvider);
                }
                catch (Exception ex)
                {
                    // Any seeding error is logged here, so Configure returns and the host keeps
                    // starting.
                    logger.LogError(ex, ib.ir.GI());
                }
            }
        }
    }
}
