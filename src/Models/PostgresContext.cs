/*
 * Maps the program's entity classes onto PostgreSQL tables through Entity Framework Core with the
 * Npgsql provider. OnConfiguring picks the connection string each time a context is set up.
 * OnModelCreating binds each entity to a lower-case table and columns and declares keys and
 * relations: a teacher points to a gender, a teacher-course row points to a course, and a user has
 * at most one teacher, found through that teacher's id_user column.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace pr13.Models;

public partial class PostgresContext : DbContext
{
    public virtual DbSet<Course> Courses { get; set; }

    public virtual DbSet<Gender> Genders { get; set; }

    public virtual DbSet<User> Users { get; set; }

    // Строка подключения берётся из переменной окружения PR13_CONNECTION.
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseNpgsql(Environment.GetEnvironmentVariable("PR13_CONNECTION")
            ?? "Host=localhost;Database=postgres;Username=postgres");

    /// <summary>
    /// Any column name not set here falls back to the property name by EF Core convention.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Course>(entity =>
        {
            entity.ToTable("courses");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.Course1).HasColumnName("course");
        });

        modelBuilder.Entity<Gender>(entity =>
        {
            entity.ToTable("genders");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.Gender1).HasColumnName("gender");
        });

        modelBuilder.Entity<Teacher>(entity =>
        {
            entity.ToTable("teachers");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.IdUser).HasColumnName("id_user");
            entity.Property(e => e.Surname).HasColumnName("surname");
            entity.Property(e => e.Name).HasColumnName("name");
            entity.Property(e => e.Patronymic).HasColumnName("patronymic");
            entity.Property(e => e.Email).HasColumnName("email");
            entity.Property(e => e.Phone).HasColumnName("phone");
            entity.Property(e => e.IdGender).HasColumnName("id_gender");
            // Stored as a date column, so only the day of Birthdate is kept; the tests compare it
            // against midnight DateTime values.
            entity.Property(e => e.Birthdate).HasColumnType("date").HasColumnName("birthdate");

            // Gender exposes a Teachers collection, so this is one-to-many on id_gender; because
            // IdGender is a non-nullable int, every teacher row needs a gender.
            entity.HasOne(d => d.IdGenderNavigation).WithMany(p => p.Teachers)
                .HasForeignKey(d => d.IdGender);
        });

        modelBuilder.Entity<TeachersCourse>(entity =>
        {
            // The row has no id of its own: the teacher and course ids together form the key, so
            // one teacher can be linked to a given course only once.
            entity.HasKey(e => new { e.IdTeacher, e.IdCourse });
            entity.ToTable("teachers_courses");
            entity.Property(e => e.IdTeacher).HasColumnName("id_teacher");
            entity.Property(e => e.IdCourse).HasColumnName("id_course");
            entity.Property(e => e.Hours).HasColumnName("hours");

            // The link row has no navigation property; it is reached only through
            // Course.TeachersCourses, keyed on id_course.
            entity.HasOne<Course>().WithMany(p => p.TeachersCourses)
                .HasForeignKey(d => d.IdCourse);
        });

        modelBuilder.Entity<User>(entity =>
        {
            // users is keyed on id_user instead of a conventional Id property.
            entity.HasKey(e => e.IdUser);
            entity.ToTable("users");
            entity.Property(e => e.IdUser).HasColumnName("id_user");
            entity.Property(e => e.Login).HasColumnName("login");
            entity.Property(e => e.Password).HasColumnName("password");
            entity.Property(e => e.IdRole).HasColumnName("id_role");

            // One-to-one with the foreign key on the teacher side: teachers.id_user holds the
            // user's key. Loading a user with Include(Teacher) finds the teacher whose IdUser
            // matches, and Teacher stays null when no such row exists.
            entity.HasOne(d => d.Teacher).WithOne()
                .HasForeignKey<Teacher>(d => d.IdUser);
        });
    }
}
